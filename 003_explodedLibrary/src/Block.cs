/*
 * Defines the data-contract model that is written to and read from JSON. A Block holds a list of
 * PartsType, each PartsType holds Buzai members, and each Buzai holds BuzaiKubun sections with
 * their sizes, mesh rectangle and normal vector. The DataMember names and Order values fix the
 * JSON keys and their sequence. Renaming a C# property therefore leaves the file format unchanged,
 * except for Number, which has no Name and so uses the property name as its key. PartsType and
 * BuzaiKubun map integer IDs to display names through string constants in ExplodeJson, and
 * getPartsTypeID maps a name back to its ID. MyVector3D, MyRect and LatLon are small value holders
 * used by the other types.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Drawing;

namespace explodedLibrary
{
    /// <summary>
    /// ブロック情報
    /// </summary>
    [DataContract]
    public class Block
    {
        /// <summary>
        /// ブロック番号(ハッチ設置の抽出用)
        /// </summary>
        [DataMember(Order = 0)]
        public int Number { get; set; }

        /// <summary>
        /// 杭頭形状
        /// </summary>
        [DataMember(Name = "pile_shape", Order = 1)]
        public string PileShape { get; set; }

        /// <summary>
        /// bitmapのファイル名
        /// </summary>
        [DataMember(Name = "filename", Order = 2)]
        public string Filename { get; set; }

        /// <summary>
        /// 部材分類毎の部材リスト
        /// </summary>
        [DataMember(Name = "parts_type", Order = 3)]
        public List<PartsType> PartsType { get; set; }

        /// <summary>
        /// ブロック面
        /// </summary>
        [DataMember(Name = "block_area", Order = 4)]
        public List<Point> BlockArea { get; set; }

        /// <summary>
        /// 座標補正
        /// </summary>
        [DataMember(Name = "adjust_coord", Order = 5)]
        public MyVector3D AdjustCoord { get; set; }

        /// <summary>
        /// 倍率補正
        /// </summary>
        [DataMember(Name = "adjust_scale", Order = 6)]
        public MyVector3D AdjustScale { get; set; }

        /// <summary>
        /// 測地座標が有効か
        /// </summary>
        [DataMember(Name = "Geodetic_valid", Order = 7)]
        public bool GeodeticValid { get; set; }

        /// <summary>
        /// 基点の測地座標
        /// </summary>
        [DataMember(Name = "geopetic_origin", Order = 8)]
        public LatLon GeodeticOrigin { get; set; }

        /// <summary>
        /// 方位角
        /// </summary>
        [DataMember(Name = "geodetic_direction", Order = 9)]
        public double GeodeticDirection { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Block() : this(0) { }

        /// <summary>
        /// コンストラクタ
        /// 引数でブロック番号を指定する
        /// </summary>
        /// <param name="number">ブロック番号</param>
        public Block(int number)
        {
            // The parameterless constructor routes here with 0, so both constructors give the same
            // defaults that Clear restores: empty lists, zero offset, unit scale and the geodetic
            // fields below. PileShape and Filename are left null.
            this.Number = number;
            this.PartsType = new List<PartsType>();
            this.BlockArea = new List<Point>();
            // Zero offset and a factor of one on each axis, the same values Clear sets.
            this.AdjustCoord = new MyVector3D(0.0, 0.0, 0.0);
            this.AdjustScale = new MyVector3D(1.0, 1.0, 1.0);
            this.GeodeticValid = false;
            this.GeodeticOrigin = new LatLon();
            // Direction starts at -1.0, together with a LatLon of (-1.0, -1.0) and GeodeticValid
            // false. Clear resets all three to these same values.
            this.GeodeticDirection = -1.0;
        }

        /// <summary>
        /// このクラスの初期化
        /// </summary>
        public void Clear()
        {
            // Resets every property to the constructor defaults, except that the two lists are
            // emptied in place rather than replaced. Any other Block sharing these lists through
            // Clone therefore sees them emptied too.
            this.Number = 0;
            this.PileShape = null;
            this.Filename = null;
            this.PartsType.Clear();
            this.BlockArea.Clear();
            this.AdjustCoord = new MyVector3D(0.0, 0.0, 0.0);
            this.AdjustScale = new MyVector3D(1.0, 1.0, 1.0);
            this.GeodeticValid = false;
            this.GeodeticOrigin = new LatLon();
            this.GeodeticDirection = -1.0;
        }

        /// <summary>
        /// このクラスを複製する
        /// </summary>
        /// <param name="rhs"></param>
        public void Clone(Block rhs)
        {
            // Copies rhs into this instance field by field. The lists, vectors and LatLon are
            // reference assignments, so afterwards both blocks share the same PartsType and
            // BlockArea lists and the same MyVector3D and LatLon objects, and a change through one
            // is visible through the other. rhs must not be null.
            this.Number = rhs.Number;
            this.PileShape = rhs.PileShape;
            this.Filename = rhs.Filename;
            this.PartsType = rhs.PartsType;
            this.BlockArea = rhs.BlockArea;
            this.AdjustCoord = rhs.AdjustCoord;
            this.AdjustScale = rhs.AdjustScale;
            this.GeodeticValid = rhs.GeodeticValid;
            this.GeodeticOrigin = rhs.GeodeticOrigin;
            this.GeodeticDirection = rhs.GeodeticDirection;
        }
    }

    /// <summary>
    /// 部材分類
    /// </summary>
    [DataContract]
    public class PartsType
    {
        // 分類ID
        public static readonly int UNKNOWN = -1;
        /// <summary>
        /// IDs used by GetPartsTypeName, getPartsTypeID and BuzaiKubun.GetSectionName. Any other
        /// value, including UNKNOWN, maps to an empty name.
        /// </summary>
        public static readonly int SLAB = 0;
        public static readonly int BEAM = 1;
        public static readonly int PILE = 2;

        /// <summary>
        /// 部材分類名
        /// </summary>
        [DataMember(Name = "parts_name", Order = 0)]
        public string Name { get; set; }

        /// <summary>
        /// 部材リスト
        /// </summary>
        [DataMember(Name = "parts", Order = 1)]
        public List<Buzai> Parts { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PartsType() : this(UNKNOWN) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="partsType">分類ID</param>
        public PartsType(int partsType)
        {
            // Stores the display name rather than the ID, because only Name is serialized. For
            // example, new PartsType(PartsType.BEAM) gets Name "梁部", while the parameterless
            // constructor passes UNKNOWN and gets an empty Name.
            this.Name = GetPartsTypeName(partsType);
            this.Parts = new List<Buzai>();
        }

        //名称から分類IDを取得する
        public int getPartsTypeID()
        {
            // Reverses GetPartsTypeName by comparing Name against each known name in turn. A Name
            // of "梁部" fails the SLAB test, matches BEAM and returns 1, while an empty or unmatched
            // Name falls through to UNKNOWN. Name must not be null, because CompareTo is called on
            // it.
            int id = UNKNOWN;
            if (Name.CompareTo(GetPartsTypeName(PartsType.SLAB)) == 0)
            {
                id = SLAB;
            }
            else if (Name.CompareTo(GetPartsTypeName(PartsType.BEAM)) == 0)
            {
                id = BEAM;
            }
            else if (Name.CompareTo(GetPartsTypeName(PartsType.PILE)) == 0)
            {
                id = PILE;
            }
            return id;
        }

        /// <summary>
        /// IDから名称を取得する
        /// </summary>
        /// <param name="partsType"></param>
        /// <returns>部材分類名</returns>
        public static string GetPartsTypeName(int partsType)
        {
            // Starts from an empty string, so any ID other than SLAB, BEAM or PILE returns "".
            string name = "";
            if (partsType == SLAB)
            {
                name = ExplodeJson.PartsNameSLAB;
            }
            else if (partsType == BEAM)
            {
                name = ExplodeJson.PartsNameBEAM;
            }
            else if (partsType == PILE)
            {
                name = ExplodeJson.PartsNamePILE;
            }
            return name;
        }

        /// <summary>
        /// 部材リストを並び替える
        /// </summary>
        /// <param name="asc">昇順か(true:昇順,fase:降順)</param>
        public void SortParts(bool asc = true)
        {
            // Orders by XIndex, then by YIndex when XIndex is equal, and asc false flips both
            // comparisons. Ascending example: (x1,y2), (x1,y1), (x0,y5) becomes (x0,y5), (x1,y1),
            // (x1,y2), and descending gives the reverse. List.Sort is not stable, so parts with
            // equal indices can end up in any order.
            this.Parts.Sort(
                delegate (Buzai a, Buzai b)
                {
                    int ret = a.XIndex.CompareTo(b.XIndex) * (asc ? 1 : -1);
                    return ret == 0 ? a.YIndex.CompareTo(b.YIndex) * (asc ? 1 : -1) : ret;
                }
            );
        }
    }

    /// <summary>
    /// 部材
    /// </summary>
    [DataContract]
    public class Buzai
    {
        /// <summary>
        /// P3Dオブジェクトの名称
        /// </summary>
        [DataMember(Name = "name", Order = 0)]
        public string Name { get; set; }

        /// <summary>
        /// Xインデックス
        /// </summary>
        [DataMember(Name = "x_index", Order = 1)]
        public int XIndex { get; set; }

        /// <summary>
        /// Yインデックス
        /// </summary>
        [DataMember(Name = "y_index", Order = 2)]
        public int YIndex { get; set; }

        /// <summary>
        /// X座標
        /// </summary>
        [DataMember(Name = "x", Order = 3)]
        public int X { get; set; }

        /// <summary>
        /// Y座標
        /// </summary>
        [DataMember(Name = "y", Order = 4)]
        public int Y { get; set; }

        /// <summary>
        /// 部材区分(側面ごとに部材を分割したもの)
        /// 床版: 上面(Top)
        /// 梁部: 下面(Bottom), 左側側面(Left), 右側側面(Right)
        /// 杭頭: 杭頭部
        /// </summary>
        [DataMember(Name = "sections", Order = 5)]
        public List<BuzaiKubun> Sections { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Buzai() : this("") { }

        /// <summary>
        /// コンストラクタ
        /// 名称を指定する
        /// </summary>
        /// <param name="name">P3Dオブジェクトの名称</param>
        public Buzai(string name)
        {
            // Sections starts empty so side sections can be added directly. The parameterless
            // constructor passes an empty name.
            this.Name = name;
            this.Sections = new List<BuzaiKubun>();
        }
    }

    /// <summary>
    /// 部材区分
    /// </summary>
    [DataContract]
    public class BuzaiKubun
    {
        /// <summary>
        /// 面ファイル名
        /// </summary>
        [DataMember(Name = "filename", Order = 0)]
        public string Filename { get; set; }

        /// <summary>
        /// 側面
        /// </summary>
        [DataMember(Name = "section", Order = 1)]
        public string Section { get; set; }

        /// <summary>
        /// 実幅 [mm]
        /// </summary>
        [System.Obsolete()]
        [DataMember(Name = "width", Order = 2)]
        public int Width { get; set; }

        /// <summary>
        /// 高さ [mm]
        /// </summary>
        [System.Obsolete()]
        [DataMember(Name = "height", Order = 3)]
        public int Height { get; set; }

        /// <summary>
        /// 実幅 [mm]
        /// </summary>
        [DataMember(Name = "real_width", Order = 4)]
        public int RealWidth { get; set; }

        /// <summary>
        /// 高さ [mm]
        /// </summary>
        [DataMember(Name = "real_height", Order = 5)]
        public int RealHeight { get; set; }

        /// <summary>
        /// bitmapの座標(配列の0番目を原点[0, 0]とする位置
        /// widthとheightからも計算できるので出力しない)
        /// </summary>
        public List<Point> BitmapCoord { get; set; }

        /// <summary>
        /// 部材区分を構成する座標 [mm]
        /// </summary>
        [System.Obsolete()]
        [DataMember(Name = "world_coord", Order = 6)]
        public List<Point> WorldCoord { get; set; }

        /// <summary>
        /// ブロック矩形のメッシュ番号
        /// </summary>
        [DataMember(Name = "net_rect", Order = 7)]
        public MyRect NetRect { get; set; }

        /// <summary>
        /// 垂線ベクトル
        /// </summary>
        [DataMember(Name = "normal_vector3d", Order = 8)]
        public MyVector3D NormalVector3D { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BuzaiKubun()
        {
            // BitmapCoord and WorldCoord are not created here and stay null until assigned.
            // BitmapCoord also has no DataMember, so it is never written to or read from JSON.
            this.Width = 0;
            this.Height = 0;
            this.NetRect = new MyRect();
            this.NormalVector3D = new MyVector3D();
        }

        //インデックスから名称を取得する
        public static string GetSectionName(int partsType, int sectionIndex)
        {
            // Slab and pile have a single section name and ignore sectionIndex. Beams use index 0
            // for the bottom face, 1 for the left side and 2 for the right side. Any other beam
            // index or unknown part type returns an empty string, for example (BEAM, 3) gives "".
            string name = "";
            if (partsType == PartsType.SLAB)
            {
                name = ExplodeJson.SectionNameSLAB;
            }
            else if (partsType == PartsType.BEAM)
            {
                if (sectionIndex == 0)
                {
                    name = ExplodeJson.SectionNameBEAM_B;
                }
                else if (sectionIndex == 1)
                {
                    name = ExplodeJson.SectionNameBEAM_L;
                }
                else if (sectionIndex == 2)
                {
                    name = ExplodeJson.SectionNameBEAM_R;
                }

            }
            else if (partsType == PartsType.PILE)
            {
                name = ExplodeJson.SectionNamePILE;
            }
            return name;
        }
    }

    /// <summary>
    /// 矩形領域
    /// System.Drawing.Rectangleでも良い
    /// </summary>
    [DataContract]
    public class MyRect
    {
        /// <summary>
        /// Integer rectangle serialized with the lowercase keys x, y, width and height, in that
        /// order.
        /// </summary>
        [DataMember(Name = "x", Order = 0)]
        public int X { get; set; }

        [DataMember(Name = "y", Order = 1)]
        public int Y { get; set; }

        [DataMember(Name = "width", Order = 2)]
        public int Width { get; set; }

        [DataMember(Name = "height", Order = 3)]
        public int Height { get; set; }

        public MyRect() { }
    }

    /// <summary>
    /// 3次元ベクトル
    /// System.Numerics.Vector3と置き換えても良い
    /// </summary>
    [DataContract]
    public class MyVector3D
    {
        [DataMember(Name = "x", Order = 0)]
        public double X { get; set; }

        [DataMember(Name = "y", Order = 1)]
        public double Y { get; set; }

        [DataMember(Name = "z", Order = 2)]
        public double Z { get; set; }

        public MyVector3D() { }
        /// <summary>
        /// Sets all three components through SetValue. The parameterless constructor leaves them at
        /// 0.0.
        /// </summary>
        public MyVector3D(double x, double y, double z)
        {
            SetValue(x, y, z);
        }

        public void SetValue(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        /// <summary>
        /// Adds an offset component by component, for example (1, 2, 3) plus (0.5, 0, -1) gives
        /// (1.5, 2, 2).
        /// </summary>
        public void AddValue(double x, double y, double z)
        {
            this.X += x;
            this.Y += y;
            this.Z += z;
        }

        /// <summary>
        /// 指定した小数点以下桁数に丸める
        /// </summary>
        /// <param name="digits"></param>
        public void Round(int digits)
        {
            // Math.Round defaults to rounding half to even, so Round(0) turns 2.5 into 2 and 3.5
            // into 4, while Round(2) turns 1.234 into 1.23.
            this.X = Math.Round(this.X, digits);
            this.Y = Math.Round(this.Y, digits);
            this.Z = Math.Round(this.Z, digits);
        }
    }

    /// <summary>
    /// 緯度と経度をもつ座標
    /// </summary>
    [DataContract]
    public class LatLon
    {
        /// <summary>
        /// 緯度 [度]
        /// 北緯を正数 南緯を負数とする
        /// </summary>
        [DataMember(Name = "latitude", Order = 0)]
        public double Latitude { get; set; }

        /// <summary>
        /// 経度 [度]
        /// 東経を正数 西経を負数とする
        /// </summary>
        [DataMember(Name = "longitude", Order = 1)]
        public double Longitude { get; set; }

        /// <summary>
        /// The parameterless constructor fills both fields with -1.0, which is the value Block uses
        /// for its default GeodeticOrigin.
        /// </summary>
        public LatLon() : this(-1.0, -1.0) { }

        public LatLon(double latitude, double longitude)
        {
            this.Latitude = latitude;
            this.Longitude = longitude;
        }
    }
}
