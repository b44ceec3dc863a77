/*
 * Loads and saves a NetDataSet as JSON laid out as blocks that hold parts types, then members,
 * then images. ReadFromJson first fills the fixed parts-type and section tables, then
 * NetDataTableJsonSerializer.ReadObject turns the JSON into block, member and image rows, mapping
 * names to row Ids through the NetDataSetUtils helpers. WriteObject goes the other way, rebuilding
 * the nested Block array from the tables by matching those Ids and writing indented UTF-8 JSON.
 * The two lookup tables must be filled before any member or image row is built, because the
 * helpers index the first name match and throw when there is none.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace drawDevelopment
{
    /// <summary>
    /// Static helpers that seed the lookup tables and build detached rows whose foreign keys are
    /// found by matching Name or Number columns.
    /// </summary>
    public class NetDataSetUtils
    {
        /// <summary>
        /// NetDataSetの中味を、JSONから作成します。
        /// </summary>
        /// <param name="netDataSet">対象NetDataSet</param>
        /// <param name="stream">ストリーム</param>
        public static void ReadFromJson(NetDataSet netDataSet, Stream stream)
        {
            // Order matters: PrepareSection finds parts-type rows by name, so parts types must
            // exist first, and ReadObject needs both tables to map the names it reads. Each call
            // adds the seed rows again; nothing checks whether they are already there.
            PreparePartsType(netDataSet);
            PrepareSection(netDataSet);
            NetDataTableJsonSerializer serializer = new NetDataTableJsonSerializer();
            serializer.ReadObject(netDataSet, stream);
        }

        /// <summary>
        /// 部材種Table準備
        /// </summary>
        /// <param name="netDataSet">対象NetDataSet</param>
        public static void PreparePartsType(NetDataSet netDataSet)
        {
            // Matching is by exact string equality, so these names must equal the PartsType
            // strings in PrepareSection and the parts_name values in the JSON.
            var names = new[]{
                new { Id = 1, Name = "床版" },
                new { Id = 2, Name = "梁部" },
                new { Id = 3, Name = "杭頭部" } };

            var partsTypeTable = netDataSet.PartsTypeDataTable;

            foreach (var name in names)
            {
                // NewPartsTypeDataTableRow gives a row with the table's schema that is not yet in
                // the table; adding it through Table.Rows is what stores it.
                var partsTypeRow = partsTypeTable.NewPartsTypeDataTableRow();
                partsTypeRow.Id = name.Id;
                partsTypeRow.Name = name.Name;
                partsTypeRow.Table.Rows.Add(partsTypeRow);
            }
        }

        /// <summary>
        ///  断面Table準備
        /// </summary>
        /// <param name="netDataSet">対象NetDataSet</param>
        public static void PrepareSection(NetDataSet netDataSet)
        {
            // Sections 2 to 4 share one parts type, so one parts type can own several sections;
            // Ids here are written directly, not generated.
            var sections = new[]{
                new { Id = 1, PartsType = "床版", Name = "床版" },
                new { Id = 2, PartsType = "梁部", Name = "下面部" },
                new { Id = 3, PartsType = "梁部", Name = "左側側面" },
                new { Id = 4, PartsType = "梁部", Name = "右側側面" },
                new { Id = 5, PartsType = "杭頭部", Name = "杭頭部" }
                };

            for (int index = 0; index < sections.Length; ++index)
            {
                var section = sections[index];

                // Maps the section's parts-type name to its row. If no row matches, the array is
                // empty and partsTypeRows[0] throws IndexOutOfRangeException; if several match,
                // the first is used.
                var partsTypeRows = (from partsTypeRow in netDataSet.PartsTypeDataTable.AsEnumerable()
                                     select new { partsTypeRow, partsType = partsTypeRow.Field<string>("Name") } into e
                                     where e.partsType == section.PartsType
                                     select e.partsTypeRow).ToArray();

                var sectionRow = netDataSet.SectionDataTable.NewSectionDataTableRow();
                sectionRow.Id = section.Id;
                sectionRow.Name = section.Name;
                // Stores the parts type's Id rather than its name. For example, section Id 3 names
                // the parts type whose row has Id 2, so its PartsType becomes 2.
                sectionRow.PartsType = partsTypeRows[0].Id;
                sectionRow.Table.Rows.Add(sectionRow);
            }
        }

        /// <summary>
        /// 部材Tableの新規行を準備して返します。
        /// </summary>
        /// <param name="netDataSet">対象NetDataSet</param>
        /// <param name="block">ブロック番号</param>
        /// <param name="partsType">部材種名称</param>
        /// <param name="name">部材名称</param>
        /// <returns></returns>
        public static NetDataSet.PartsDataTableRow NewPartsDataTableRow(NetDataSet netDataSet
            , int block
            , string partsType
            , string name)
        {
            // The block is matched on its Number column, but the row's Id is what goes into
            // partsRow.Block. If no block has that Number, blockRows[0] throws; if two do, the
            // first wins.
            var blockRows = (from blockRow in netDataSet.BlockDataTable.AsEnumerable()
                             select new { blockRow, numberField = blockRow.Field<int>("Number") } into e
                             where e.numberField == block
                             select e.blockRow).ToArray();

            var partsTypeRows = (from partsTypeRow in netDataSet.PartsTypeDataTable.AsEnumerable()
                                 select new { partsTypeRow, partsTypeField = partsTypeRow.Field<string>("Name") } into e
                                 where e.partsTypeField == partsType
                                 select e.partsTypeRow).ToArray();

            // The row is returned without being added, so the caller can set X and Y and then add
            // it. Nothing checks that the member name is unique.
            var partsRow = netDataSet.PartsDataTable.NewPartsDataTableRow();
            partsRow.Block = blockRows[0].Id;
            partsRow.PartsType = partsTypeRows[0].Id;
            partsRow.Name = name;
            return partsRow;
        }

        /// <summary>
        /// 状況Tableの新規行を準備して返します。
        /// </summary>
        /// <param name="netDataSet">対象NetDataSet</param>
        /// <param name="partsType">部材種名称</param>
        /// <param name="section">断面名</param>
        /// <param name="name">部材名</param>
        /// <param name="filename">状況ファイル名</param>
        /// <returns></returns>
        public static NetDataSet.NetDataTableRow NewNetDataTableRow(NetDataSet netDataSet
            , string partsType
            , string section
            , string name
            , string filename)
        {
            // 対象の部材 
            var partsRows = (from partsRow in netDataSet.PartsDataTable.AsEnumerable()
                             select new { partsRow, partsField = partsRow.Field<string>("Name") } into e
                             where e.partsField == name
                             select e.partsRow).ToArray();

            // 対象の断面 
            var sectionRows = (from sectionRow in netDataSet.SectionDataTable.AsEnumerable()
                               select new { sectionRow, sectionField = sectionRow.Field<string>("Name") } into e
                               where e.sectionField == section
                               select e.sectionRow).ToArray();

            // The row holds the Ids of the first member and the first section whose Name matches;
            // an empty result on either lookup throws IndexOutOfRangeException. Size and rectangle
            // columns are left for the caller, and the row is not added here.
            var netRow = netDataSet.NetDataTable.NewNetDataTableRow();
            netRow.Parts = partsRows[0].Id;
            netRow.Section = sectionRows[0].Id;
            netRow.Filename = filename;
            return netRow;
        }


    }


    /// <summary>
    /// NetDataTableのJSONシリアライズ/デシリアライズオブジェクト クラス
    /// </summary>
    public class NetDataTableJsonSerializer
    {
        /// <summary>
        /// ブロック階層
        /// </summary>
        [DataContract]
        public class Block
        {
            /// <summary>
            /// With no Name given, the JSON key is the property name "Number".
            /// </summary>
            [DataMember]
            public int Number { get; set; } // ブロック番号

            [DataMember(Name = "filename")]
            public string Filename; // 位置メモデータファイル名

            [DataMember(Name = "parts_type")]
            public PartsType[] PartsType { get; set; }  // 部材種項目の配列

            [DataMember(Name = "Geodetic_valid")]
            public bool GeodeticValid { get; set; } // 測地関連計算情報が有効か？

            [DataMember(Name = "geodetic_direction")]
            public double GeodeticDirection { get; set; }   // 測地の真方位（度数法、真北から時計回、東西南北の逆計算は東が90度）

            /// <summary>
            /// If the JSON has no origin object this stays null, and ReadObject then stores -1 for
            /// direction, latitude and longitude.
            /// </summary>
            [DataMember(Name = "geopetic_origin")]
            public LatLon GeodeticOrigin { get; set; } // CAD座標系(0,0)のときの緯度経度
        }

        /// <summary>
        /// 部材種階層
        /// </summary>
        [DataContract]
        public class PartsType
        {
            [DataMember(Name = "parts_name")]
            public string Name { get; set; } // 部材種名称

            /// <summary>
            /// A null Parts array makes ReadObject's foreach throw outside its per-member try, so
            /// the exception leaves ReadObject.
            /// </summary>
            [DataMember(Name = "parts")]
            public Parts[] Parts { get; set; }  // 部材項目の配列
        }

        /// <summary>
        /// 部材階層
        /// </summary>
        [DataContract]
        public class Parts
        {
            [DataMember(Name = "x")]
            public int X;    // CAD座標系X座標

            [DataMember(Name = "y")]
            public int Y;    // CAD座標系Y座標

            [DataMember(Name = "name")]
            public string Name { get; set; } // 部材名称

            /// <summary>
            /// If this is null, ReadObject throws inside the per-member try after the member row
            /// was added. That member keeps no images and its world bounds are never set.
            /// </summary>
            [DataMember(Name = "sections")]
            public Image[] Sections { get; set; } // 断面項目の配列
        }

        /// <summary>
        /// 断面分割階層
        /// </summary>
        [DataContract]
        public class Image
        {
            [DataMember(Name = "width")]
            public int Width;  // 画像の横ピクセル数

            [DataMember(Name = "height")]
            public int Height;	// 画像の縦ピクセル数

            [DataMember(Name = "real_width")]
            public int RealWidth;  // 画像の実長横(mm)

            [DataMember(Name = "real_height")]
            public int RealHeight;	// 画像の実長縦(mm)

            /// <summary>
            /// ReadObject reads this without a null check, so a missing net_rect throws there. The
            /// warning is shown and that image row is dropped before it is added.
            /// </summary>
            [DataMember(Name = "net_rect")]
            public Rect NetRect; // 矩形指定が有った場合

            /// <summary>
            /// ReadObject reduces these points to min and max values on the member row. WriteObject
            /// writes them back as four corners: (minX,maxY), (maxX,maxY), (maxX,minY),
            /// (minX,minY).
            /// </summary>
            [DataMember(Name = "world_coord")]
            public Coord[] WorldCoord; // BBOX情報

            [DataMember(Name = "section")]
            public string Section { get; set; } // 断面名

            [DataMember(Name = "filename")]
            public string Filename { get; set; } // 状況ファイル名
        }

        /// <summary>
        /// Pixel rectangle stored in the NetX, NetY, NetWidth and NetHeight columns of the image
        /// row.
        /// </summary>
        [DataContract]
        public class Rect
        {
            [DataMember(Name = "x")]
            public int X;

            [DataMember(Name = "y")]
            public int Y;

            [DataMember(Name = "width")]
            public int Width;

            [DataMember(Name = "height")]
            public int Height;
        }

        /// <summary>
        /// Lower-case field names become the JSON keys "x" and "y" as written.
        /// </summary>
        [DataContract]
        public class Coord
        {
            [DataMember]
            public int x;

            [DataMember]
            public int y;
        }
        
        [DataContract]
        public class LatLon
        {
            [DataMember(Name = "latitude")]
            public double Latitude;

            [DataMember(Name = "longitude")]
            public double Longitude;

            public LatLon()
            {
            }

            public LatLon(
                double latitude,
                double longitude
                )
            {
                this.Latitude = latitude;
                this.Longitude = longitude;
            }
        }

        public NetDataTableJsonSerializer()
        {
            // One serializer bound to a Block[] root is reused for every read and write, so the
            // JSON top level must be an array of block objects.
            jsonSerializer = new DataContractJsonSerializer(typeof(Block[]));
        }

        public void WriteObject(NetDataSet netDataSet, Stream stream)
        {
            // Every parts type is written under every block, and each parts type lists the members
            // of that type in that block.
            Block[] blocks = (from blockRow in netDataSet.BlockDataTable.AsEnumerable()
                              select new Block
                              {
                                  Number = blockRow.Number,
                                  Filename = blockRow.Filename,
                                  GeodeticValid = blockRow.GeodeticValid,
                                  GeodeticDirection = blockRow.GeodeticDirection,
                                  GeodeticOrigin = new LatLon(blockRow.GeodeticOriginLatitude, blockRow.GeodeticOriginLongitude),
                                  PartsType =
                                  (from partsTypeRow in netDataSet.PartsTypeDataTable.AsEnumerable()
                                   select new PartsType
                                   {
                                       // Members are kept only when both their parts type Id and
                                       // their block Id match, so a member appears under exactly
                                       // one block and parts type.
                                       Name = partsTypeRow.Name,
                                       Parts =
                                       (from partsRow in netDataSet.PartsDataTable.AsEnumerable()
                                        select new { partsRow, partsType = partsRow.Field<int>("PartsType") } into e
                                        where e.partsType == partsTypeRow.Id && e.partsRow.Block == blockRow.Id
                                        select new Parts
                                        {
                                            // Images are found by joining image rows to sections
                                            // on the Section Id and then keeping those whose Parts
                                            // equals this member's Id. An image whose Section Id
                                            // has no section row is left out by the inner join.
                                            Name = e.partsRow.Name,
                                            X = e.partsRow.X,
                                            Y = e.partsRow.Y,
                                            Sections =
                                            (from x in
                                                 from netRow in netDataSet.NetDataTable.AsEnumerable()
                                                 join sectionRow in netDataSet.SectionDataTable.AsEnumerable()
                                                 on netRow.Section equals sectionRow.Id
                                                 select new { netRow, sectionRow }
                                             let parts = x.netRow.Field<int>("Parts")
                                             where parts == e.partsRow.Id
                                             select new Image
                                             {
                                                 // WorldCoord is rebuilt from the member's bounds, so
                                                 // every image of one member gets the same four
                                                 // corners, cast to int. Bounds X 10..50 and Y 20..80
                                                 // give (10,80),(50,80),(50,20),(10,20). If MinX
                                                 // exceeds MaxX, as after reading no coordinates, it
                                                 // is null.
                                                 Section = x.sectionRow.Name,
                                                 Filename = x.netRow.Filename,
                                                 Width = x.netRow.Width,
                                                 Height = x.netRow.Height,
                                                 RealWidth = x.netRow.RealWidth,
                                                 RealHeight = x.netRow.RealHeight,
                                                 NetRect = new Rect { X = x.netRow.NetX, Y = x.netRow.NetY, Height = x.netRow.NetHeight, Width = x.netRow.NetWidth },
                                                 WorldCoord = e.partsRow.WorldCoordMinX > e.partsRow.WorldCoordMaxX ? null : new Coord[] {
                                                    new Coord { x = (int)e.partsRow.WorldCoordMinX, y = (int)e.partsRow.WorldCoordMaxY },
                                                    new Coord { x = (int)e.partsRow.WorldCoordMaxX, y = (int)e.partsRow.WorldCoordMaxY },
                                                    new Coord { x = (int)e.partsRow.WorldCoordMaxX, y = (int)e.partsRow.WorldCoordMinY },
                                                    new Coord { x = (int)e.partsRow.WorldCoordMinX, y = (int)e.partsRow.WorldCoordMinY }
                                                 }
                                             }).ToArray()
                                        }).ToArray()
                                   }).ToArray()
                              }).ToArray();

            // The arguments leave the stream open for the caller and indent with two spaces.
            // Disposing the writer at the end of the using block flushes the JSON to the stream.
            using (XmlDictionaryWriter writer = JsonReaderWriterFactory.CreateJsonWriter(stream, Encoding.UTF8, false, true, "  "))
            {
                jsonSerializer.WriteObject(writer, blocks);
            }
        }

        public void ReadObject(NetDataSet netDataSet, Stream stream)
        {
            // A JSON null at the top level yields null here, and the foreach below then throws
            // NullReferenceException.
            Block[] blocks = jsonSerializer.ReadObject(stream) as Block[];

            foreach (Block block in blocks)
            {
                // A block with no PartsType array is skipped; the later blocks still load.
                if (block.PartsType == null) continue; // この階層無いのは脱出

                var blockRow = netDataSet.BlockDataTable.NewBlockDataTableRow();
                blockRow.Number = block.Number;
                blockRow.Filename = block.Filename;
                // The block row is added before its geodetic columns are set, so those values are
                // written into a row that is already in the table.
                blockRow.Table.Rows.Add(blockRow);

                blockRow.GeodeticValid = block.GeodeticValid;
                // When geodetic_origin is absent, all three values become -1, even if
                // geodetic_direction was present. With an origin, direction and coordinates are
                // copied as read.
                blockRow.GeodeticDirection = block.GeodeticOrigin != null? block.GeodeticDirection: -1; // 無条件で入力しない。
                blockRow.GeodeticOriginLatitude = block.GeodeticOrigin != null ? block.GeodeticOrigin.Latitude : -1;
                blockRow.GeodeticOriginLongitude = block.GeodeticOrigin != null ? block.GeodeticOrigin.Longitude : -1;
               

                foreach (PartsType partsType in block.PartsType)
                {
                    // The parts-type name is passed on as text and turned into an Id inside
                    // NewPartsDataTableRow.
                    string name = partsType.Name;

                    foreach (Parts parts in partsType.Parts)
                    {
                        // The try covers a single member: on any exception a warning is shown and
                        // the next member is read. Rows already added for the failed member, its
                        // own row and earlier images, stay in the tables.
                        try
                        {
                            // Uses the block Number from the JSON, so if two blocks share a Number
                            // the member is tied to the first one's Id.
                            var partsRow = NetDataSetUtils.NewPartsDataTableRow(netDataSet, block.Number, name, parts.Name);
                            partsRow.X = parts.X;
                            partsRow.Y = parts.Y;
                            partsRow.Table.Rows.Add(partsRow);

                            // The bounds start at the opposite extremes so the first coordinate
                            // sets them; a member with no WorldCoord in any image keeps MinX at
                            // double.MaxValue and MaxX at double.MinValue, and is written back
                            // without WorldCoord.
                            double minX = double.MaxValue;
                            // These start at the opposite extremes, so the first coordinate sets
                            // each bound.
                            double minY = double.MaxValue;
                            double maxX = double.MinValue;
                            double maxY = double.MinValue;

                            foreach (Image section in parts.Sections)
                            {
                                // The member is looked up by name alone, so when two blocks or
                                // parts types share a member name the image is set back to the
                                // parts row just created.
                                var netRow = NetDataSetUtils.NewNetDataTableRow(netDataSet, name, section.Section, partsRow.Name, section.Filename);
                                netRow.Parts = partsRow.Id;
                                netRow.Width = section.Width;
                                netRow.Height = section.Height;
                                netRow.RealWidth = section.RealWidth;
                                netRow.RealHeight = section.RealHeight;

                                netRow.NetX = section.NetRect.X;
                                netRow.NetY = section.NetRect.Y;
                                netRow.NetWidth = section.NetRect.Width;
                                netRow.NetHeight = section.NetRect.Height;

                                netRow.Table.Rows.Add(netRow);

                                // An image without world_coord leaves the bounds as they are.
                                // Corners (10,20)-(50,80) in one image and (0,30)-(40,90) in
                                // another give min (0,20) and max (50,90).
                                if (section.WorldCoord != null)
                                {
                                    foreach (var coord in section.WorldCoord)
                                    {
                                        minX = Math.Min(minX, coord.x);
                                        minY = Math.Min(minY, coord.y);
                                        maxX = Math.Max(maxX, coord.x);
                                        maxY = Math.Max(maxY, coord.y);
                                    }
                                }
                            }

                            // Stored once after all images, so they span every image of the member
                            // rather than the last one.
                            partsRow.WorldCoordMinX = minX;
                            partsRow.WorldCoordMinY = minY;
                            partsRow.WorldCoordMaxX = maxX;
                            partsRow.WorldCoordMaxY = maxY;
                        }
                        catch( Exception)
                        {
                            // A modal box that blocks until dismissed, then reading moves on to
                            // the next member. Only the member name is shown, not the exception.
                            MessageBox.Show(
                                "部材の読込に失敗しました。\n部材名：[" + parts.Name + "]",
                                "警告",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning
                                );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the deserialized blocks as they are, without adding anything to any dataset; a
        /// null JSON root gives null.
        /// </summary>
        public Block[] ReadObject(Stream stream)
        {
            return jsonSerializer.ReadObject(stream) as Block[];
        }

        /// <summary>
        /// Set once in the constructor and shared by WriteObject and both ReadObject overloads.
        /// </summary>
        DataContractJsonSerializer jsonSerializer;
    }
}
