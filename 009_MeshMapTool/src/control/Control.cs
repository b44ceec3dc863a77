// MainWindow imports this namespace; nothing in it is used.
namespace MeshMapTool.control
{
}
