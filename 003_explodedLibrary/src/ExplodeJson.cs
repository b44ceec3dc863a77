/*
 * Reads and writes arrays of Block as indented UTF-8 JSON through one DataContractJsonSerializer
 * created in the constructor. It also holds the part and section names that PartsType and
 * BuzaiKubun write into that JSON. OutputJsonFile opens a file and passes it to WriteObject, and
 * ImportJsonFile reads the whole array back into a list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace explodedLibrary
{
    /// <summary>
    /// ブロック情報をJSON形式でエクスポートする
    /// </summary>
    public class ExplodeJson
    {
        // 出力ファイル設定 ====================
        public static readonly string PartsNameSLAB = "床版";
        /// <summary>
        /// These strings become the parts_name and section values in the output, and getPartsTypeID
        /// matches them exactly on import. Changing one stops files written with the old text from
        /// mapping back to their IDs.
        /// </summary>
        public static readonly string PartsNameBEAM = "梁部";
        public static readonly string PartsNamePILE = "杭頭部";
        public static readonly string SectionNameSLAB = "床版";
        public static readonly string SectionNameBEAM_B = "下面部";
        public static readonly string SectionNameBEAM_L = "左側側面";
        public static readonly string SectionNameBEAM_R = "右側側面";
        public static readonly string SectionNamePILE = "杭頭部";

        // Jsonデータ用シリアライザー
        private DataContractJsonSerializer jsonSerializer;

        /// <summary>
        /// Built for Block[], so the JSON root is an array and ReadObject returns Block[]. The same
        /// instance serves every write and read.
        /// </summary>
        public ExplodeJson()
        {
            //Blockクラスを配列のまま出力してくれるシリアライザー
            jsonSerializer = new DataContractJsonSerializer(typeof(Block[]));
        }

        /// <summary>
        /// 文字列としてエクスポート
        /// </summary>
        /// <param name="blockList"></param>
        /// <param name="stream"></param>
        public void WriteObject(Block[] blockList, System.IO.Stream stream)
        {
            // ownsStream false leaves the stream open when the writer is disposed, so closing it
            // is up to the caller. Indent true with two spaces gives readable output. Disposing
            // the writer flushes the JSON into the stream.
            using (var writer = JsonReaderWriterFactory.CreateJsonWriter(stream, System.Text.Encoding.UTF8, false, true, "  "))
            {
                jsonSerializer.WriteObject(writer, blockList);
            }
        }

        /// <summary>
        /// Jsonファイルへエクスポート
        /// </summary>
        /// <param name="blockList"></param>
        /// <param name="filePath"></param>
        public void OutputJsonFile(Block[] blockList, string filePath)
        {
            // FileMode.Create overwrites an existing file or creates a new one.
            using (System.IO.FileStream file = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
            {
                WriteObject(blockList, file);
            }
        }

        /// <summary>
        /// Jsonファイルを読み込む
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public List<Block> ImportJsonFile(string filePath)
        {
            // FileMode.Open throws if the file does not exist. The serializer builds objects
            // without running their constructors, so members absent from the JSON, such as
            // BitmapCoord, stay null rather than taking constructor defaults. The returned array
            // is copied into a new List.
            List<Block> blockList = null;
            using (System.IO.FileStream file = new System.IO.FileStream(filePath, System.IO.FileMode.Open))
            {
                using (var reader = JsonReaderWriterFactory.CreateJsonReader(file, System.Text.Encoding.UTF8, System.Xml.XmlDictionaryReaderQuotas.Max, null))
                {
                    blockList = new List<Block>((Block[])jsonSerializer.ReadObject(reader));
                }
            }
            return blockList;
        }
    }
}
