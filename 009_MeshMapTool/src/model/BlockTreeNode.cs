using System.Collections.ObjectModel;

namespace MeshMapTool.model
{
    /// <summary>
    /// 部材ツリーの節 (Block → 部材種別 → 部材 → 断面)
    /// </summary>
    public class BlockTreeNode
    {
        public string Name { get; set; }
        public ObservableCollection<BlockTreeNode> Child { get; set; } = new ObservableCollection<BlockTreeNode>();
        public BlockTreeNode Parent { get; set; }
        // explodedLibrary の Block / PartsType / Buzai / BuzaiKubun
        public object Item { get; set; }

        public BlockTreeNode() : this("", null) { }

        public BlockTreeNode(string name, object item)
        {
            Name = name;
            Item = item;
        }

        /// <summary>
        /// Parent is set before the node joins Child, so Child handlers see it linked. The node is
        /// not removed from any previous parent.
        /// </summary>
        public BlockTreeNode Add(BlockTreeNode node)
        {
            node.Parent = this;
            Child.Add(node);
            return node;
        }
    }
}
