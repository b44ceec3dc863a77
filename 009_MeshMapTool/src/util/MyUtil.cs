namespace MeshMapTool.util
{
    internal class MyUtil
    {
        // キャプチャ画像の拡張子
        public static readonly string OUTPUT_IMAGE_EXT = ".png";
    }
}
