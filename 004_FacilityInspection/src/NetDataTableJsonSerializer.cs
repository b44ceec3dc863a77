/*
 * Converts the inspection data set's block, part-type, part and image tables to an indented JSON
 * array of blocks, and back. Writing builds the tree by filtering the flat tables on ids: each
 * block holds every part type, each type holds that block's parts, and each part holds its images
 * joined to their section names. Reading walks the tree and appends rows. It reduces the corner
 * coordinates of a part's images to one bounding box on the part row, and writing expands that box
 * back into four corners on each image. The second read overload only returns the parsed blocks,
 * and both directions share the serializer built in the constructor.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Forms;

namespace FacilityInspection {
	/// <summary>
	/// DataTableをJSON形式にシリアライズするクラスです。
	/// </summary>
	public class NetDataTableJsonSerializer {
		/// <summary>
		/// JSONシリアライザ
		/// </summary>
		private DataContractJsonSerializer jsonSerializer;

		/// <summary>
		/// JSONシリアライザを初期化する
		/// </summary>
		public NetDataTableJsonSerializer() {
			// One serializer for a Block array serves both directions, so the JSON root is always
			// an array of blocks.
			this.jsonSerializer = new DataContractJsonSerializer( typeof( Block[] ) );
		}

		/// <summary>
		/// JSONにシリアライズします。
		/// </summary>
		/// <param name="netDataSet">ネットデータセット</param>
		/// <param name="stream">出力ストリーム</param>
		public void WriteObject( NetDataSet netDataSet, Stream stream ) {
			// Every block takes all part types from the data set, each holding the parts of that
			// block.
			var blocks = (from blockRow in netDataSet.BlockDataTable.AsEnumerable()
						  select new Block() {
							  // Geodetic values are always written, and the origin always as an
							  // object, so blocks written here never hit the -1 defaults used when
							  // reading.
							  Number = blockRow.Number,
							  Filename = blockRow.Filename,
							  GeodeticValid = blockRow.GeodeticValid,
							  GeodeticDirection = blockRow.GeodeticDirection,
							  GeodeticOrigin = new LatLon( blockRow.GeodeticOriginLatitude, blockRow.GeodeticOriginLongitude ),
							  PartsType = ( from partsTypeRow in netDataSet.PartsTypeDataTable.AsEnumerable()
											select new PartsType() {
												// Parts are matched on both the type id and the
												// block id, so a type with no parts in this block is
												// still written, with an empty parts array.
												Name = partsTypeRow.Name,
												Parts = ( from partsRow in netDataSet.PartsDataTable.AsEnumerable()
														  select new {
															  // The part type id is read from the "PartsType"
															  // column by name as an int and compared with the
															  // type row's Id.
															  partsRow,
															  partsType = partsRow.Field<int>( "PartsType" )
														  } ).Where( a => a.partsType == partsTypeRow.Id && a.partsRow.Block == blockRow.Id ).Select( a => new Parts() {
															  Name = a.partsRow.Name,
															  X = a.partsRow.X,
															  Y = a.partsRow.Y,
															  Sections = (from c in netDataSet.NetDataTable.AsEnumerable().Join( netDataSet.SectionDataTable.AsEnumerable(), netRow => netRow.Section, sectionRow => sectionRow.Id, ( netRow, sectionRow ) => new { netRow, sectionRow } )
																		  let parts = c.netRow.Field<int>( "Parts" )
																		  where parts == a.partsRow.Id
																		  select new Image() {
																			  // The inner join on section id drops any image row
																			  // whose section id has no section row.
																			  Section = c.sectionRow.Name,
																			  Filename = c.netRow.Filename,
																			  Width = c.netRow.Width,
																			  Height = c.netRow.Height,
																			  RealWidth = c.netRow.RealWidth,
																			  RealHeight = c.netRow.RealHeight,
																			  NetRect = new Rect() {
																				  X = c.netRow.NetX,
																				  Y = c.netRow.NetY,
																				  Height = c.netRow.NetHeight,
																				  Width = c.netRow.NetWidth
																			  },
																			  WorldCoord = a.partsRow.WorldCoordMinX > a.partsRow.WorldCoordMaxX ? null : new Coord[] {
																				  new Coord() {
																					  // Every image of a part gets the same box from the
																					  // part row, with corners in the order (minX,maxY),
																					  // (maxX,maxY), (maxX,minY), (minX,minY). The casts
																					  // truncate the double bounds toward zero.
																					  x = (int)a.partsRow.WorldCoordMinX,
																					  y = (int)a.partsRow.WorldCoordMaxY
																				  },
																				  new Coord() {
																					  x = (int)a.partsRow.WorldCoordMaxX,
																					  y = (int)a.partsRow.WorldCoordMaxY
																				  },
																				  new Coord() {
																					  x = (int)a.partsRow.WorldCoordMaxX,
																					  y = (int)a.partsRow.WorldCoordMinY
																				  },
																				  new Coord() {
																					  x = (int)a.partsRow.WorldCoordMinX,
																					  y = (int)a.partsRow.WorldCoordMinY
																				  }
																			  }
																		  }).ToArray()
														  } ).ToArray()
											} ).ToArray()
						  } ).ToArray();
			// The writer indents with two spaces and does not own the stream, so disposing it
			// flushes the JSON but leaves the caller's stream open.
			using ( var writer = JsonReaderWriterFactory.CreateJsonWriter( stream, Encoding.UTF8, false, true, "  " ) )
				jsonSerializer.WriteObject( writer, blocks );
		}

		/// <summary>
		/// JSONからデシリアライズします。
		/// </summary>
		/// <param name="netDataSet">ネットデータセット</param>
		/// <param name="stream">入力ストリーム</param>
		public void ReadObject( NetDataSet netDataSet, Stream stream ) {
			// The whole stream is parsed before any row is added.
			var blocks = jsonSerializer.ReadObject( stream ) as Block[];
			foreach ( var block in blocks ) {
				// A block without part types is skipped; the later blocks still load.
				if ( block.PartsType == null ) continue;
				// ブロック(Block)テーブルに行を追加
				var blockRow = netDataSet.BlockDataTable.NewBlockDataTableRow();
				blockRow.Number = block.Number;
				blockRow.Filename = block.Filename;
				blockRow.Table.Rows.Add( blockRow );

				blockRow.GeodeticValid = block.GeodeticValid;
				// Without an origin object, direction, latitude and longitude are all set to -1,
				// while GeodeticValid is still copied as read.
				blockRow.GeodeticDirection = block.GeodeticOrigin != null ? block.GeodeticDirection : -1;
				blockRow.GeodeticOriginLatitude = block.GeodeticOrigin != null ? block.GeodeticOrigin.Latitude : -1;
				blockRow.GeodeticOriginLongitude = block.GeodeticOrigin != null ? block.GeodeticOrigin.Longitude : -1;
				foreach ( var partsType in block.PartsType ) {
					var partsTypeName = partsType.Name;
					foreach ( var parts in partsType.Parts ) {
						try {
							// 部材テーブルに行を追加
							var partsRow = NetDataSetUtils.NewPartsDataTableRow( netDataSet, block.Number, partsTypeName, parts.Name );
							partsRow.X = parts.X;
							partsRow.Y = parts.Y;
							partsRow.Table.Rows.Add( partsRow );
							// The bounds start inverted so the first coordinate sets them; a part
							// whose sections carry no world coordinates keeps MaxValue/MinValue
							// here, and is written back without world coordinates.
							double worldCoordMinX = double.MaxValue;
							double worldCoordMinY = double.MaxValue;
							double worldCoordMaxX = Double.MinValue;
							double worldCoordMaxY = Double.MinValue;
							foreach ( var section in parts.Sections ) {
								// オリジナル画像テーブルに行を追加
								var netRow = NetDataSetUtils.NewNetDataTableRow( netDataSet, partsTypeName, section.Section, partsRow.Name, section.Filename );
								// The image belongs to this part, not to the first part of that name in an earlier block.
								netRow.Parts = partsRow.Id;
								netRow.Width = section.Width;
								netRow.Height = section.Height;
								netRow.RealWidth = section.RealWidth;
								netRow.RealHeight = section.RealHeight;
								netRow.NetX = section.NetRect.X;
								netRow.NetY = section.NetRect.Y;
								netRow.NetWidth = section.NetRect.Width;
								netRow.NetHeight = section.NetRect.Height;
								netRow.Table.Rows.Add( netRow );
								// Images without world_coord leave the bounds unchanged.
								if ( section.WorldCoord != null ) {
									foreach ( var coord in section.WorldCoord ) {
										worldCoordMinX = Math.Min( worldCoordMinX, coord.x );
										worldCoordMinY = Math.Min( worldCoordMinY, coord.y );
										worldCoordMaxX = Math.Max( worldCoordMaxX, coord.x );
										worldCoordMaxY = Math.Max( worldCoordMaxY, coord.y );
									}
								}
							}
							// The bounds are stored only after every image of the part is read, so
							// they cover the corners of all its images.
							partsRow.WorldCoordMinX = worldCoordMinX;
							partsRow.WorldCoordMinY = worldCoordMinY;
							partsRow.WorldCoordMaxX = worldCoordMaxX;
							partsRow.WorldCoordMaxY = worldCoordMaxY;
						} catch ( Exception ) {
							// After the warning, loading goes on with the next part. Rows already
							// added for the failed part stay in the tables.
							MessageBox.Show( "部材の読込に失敗しました。\n部材名：[" + parts.Name + "]", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning );
						}
					}
				}
			}
		}

		/// <summary>
		/// Parses the same JSON without touching any data set. The as cast yields null if the root
		/// is not a Block array.
		/// </summary>
		public Block[] ReadObject( Stream stream ) {
			var blocks = jsonSerializer.ReadObject( stream ) as Block[];
			return blocks;
		}

		#region クラス定義

		/// <summary>
		/// JSON object for one block. Members without an explicit Name, such as Number, use the
		/// member name as the key.
		/// </summary>
		[DataContract]
		public class Block {
			[DataMember]
			public int Number { get; set; }
			[DataMember(Name = "filename")]
			public string Filename;
			[DataMember(Name = "parts_type")]
			public PartsType[] PartsType { get; set; }

			[DataMember(Name = "Geodetic_valid")]
			public bool GeodeticValid { get; set; }
			[DataMember(Name = "geodetic_direction")]
			public double GeodeticDirection { get; set; }
			[DataMember(Name = "geopetic_origin")]
			public LatLon GeodeticOrigin { get; set; }
		}

		/// <summary>
		/// Groups the parts of one type within a block. The type is matched by its name when
		/// reading.
		/// </summary>
		[DataContract]
		public class PartsType {
			[DataMember(Name = "parts_name")]
			public string Name { get; set; }
			[DataMember(Name = "parts")]
			public Parts[] Parts { get; set; }
		}

		/// <summary>
		/// One part with its position and its images. The x and y values go to the part row.
		/// </summary>
		[DataContract]
		public class Parts {
			[DataMember(Name = "name")]
			public string Name { get; set; }
			[DataMember(Name = "x")]
			public int X;
			[DataMember(Name = "y")]
			public int Y;
			[DataMember(Name = "sections")]
			public Image[] Sections { get; set; }
		}

		/// <summary>
		/// One image of a part in a named section: its file, its sizes, its rectangle and the
		/// optional corner coordinates.
		/// </summary>
		[DataContract]
		public class Image {
			[DataMember(Name = "section")]
			public string Section { get; set; }
			[DataMember(Name = "filename")]
			public string Filename { get; set; }
			[DataMember(Name = "width")]
			public int Width;
			[DataMember(Name = "height")]
			public int Height;
			[DataMember(Name = "real_width")]
			public int RealWidth;
			[DataMember(Name = "real_height")]
			public int RealHeight;
			[DataMember(Name = "net_rect")]
			public Rect NetRect;
			[DataMember(Name = "world_coord")]
			public Coord[] WorldCoord;
		}

		/// <summary>
		/// Rectangle whose values go to the NetX, NetY, NetWidth and NetHeight columns.
		/// </summary>
		[DataContract]
		public class Rect {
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
		/// One corner point. The lower-case field names are also the JSON keys.
		/// </summary>
		[DataContract]
		public class Coord {
			[DataMember]
			public int x;
			[DataMember]
			public int y;
		}

		/// <summary>
		/// Origin as latitude and longitude. The parameterless constructor is for building it with
		/// object initializers.
		/// </summary>
		[DataContract]
		public class LatLon {
			[DataMember(Name = "latitude")]
			public double Latitude;
			[DataMember(Name = "longitude")]
			public double Longitude;

			public LatLon() { }
			public LatLon( double latitude, double longitude ) {
				this.Latitude = latitude;
				this.Longitude = longitude;
			}

		}

		#endregion
	}
}
