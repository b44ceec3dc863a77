/*
 * Loads a drawing job from two text files. The settings file gives per-block beam sizes, member
 * numbers to skip, numbering direction, sort order and edge slab lengths. The pile file gives a
 * rotation angle, an optional origin latitude and longitude, pile coordinates and block frame
 * rectangles. The settings file is a series of sections, each opened by a line containing '#';
 * each section reader consumes lines up to the next such line and returns it so the next reader
 * can inspect it. Results are left in public properties, chiefly BlockList, and any format problem
 * is raised as an Exception whose message names the bad value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace drawDevelopment
{
    public class FileReader
    {
        //ブロックサイズ
        private List<int> FileBW;
        /// <summary>
        /// Four lists filled together by readBeamSizes, one entry per size line. Index i holds the
        /// values for the i-th block in file order, and readBlockFlamePositions reads them by that
        /// index.
        /// </summary>
        private List<int> FileBH;
        private List<int> FileBWM;
        private List<int> FileBHM;

        //杭座標ファイル読み込みパス
        public string PilePositFilePath {get;set;}

        //Appconfigファイルパス
        public string AppConfigFilePath {get;set;}

        /// <summary>
        /// Set from the first line of the pile file. Latitude and Longitude are only assigned when
        /// that line has at least three columns, so otherwise they keep any earlier value.
        /// </summary>
        public double RotateAngle {get;set;}
        public double Latitude {get;set;}
        public double Longitude {get;set;}

        /// <summary>
        /// The numeric values are the ones written in the settings file's sort section: 0 for asc,
        /// 1 for desc.
        /// </summary>
        public   enum elementSortKey
        {
            asc=0,
            desc=1
        }

        public List<BlockData> BlockList {get;set;}

        //描画しない部材リスト
        public List<string> UnDrawnNum { get; set; }

        /// <summary>
        /// Set while reading the settings file. When its section has no value lines, the property
        /// is left as it was.
        /// </summary>
        public ElementNumSetter.elementNumDirection ElementNumDirection {get;set;}

        public elementSortKey sortKey { get; set; }

        public EdgeSlabSettings edgeSlabSettings { get; set; }

        /// <summary>
        /// Every list is created here because the read methods only Clear and Add to them.
        /// </summary>
        public FileReader()
        {
            BlockList = new List<BlockData>();
            UnDrawnNum = new List<string>();
            FileBW = new List<int>();
            FileBH = new List<int>();
            FileBWM = new List<int>();
            FileBHM = new List<int>();
            
        }

        //ファイルの読み込みのかたまり
        public void readFiles()
        {
            // Order matters: readPilePositFile indexes the size lists built by readAppConfigFile,
            // so the settings file must be read first. Any exception from these steps is thrown on
            // to the caller.
            try
            {
                checkFileNames();
                //appconfigファイルの読み込み
                readAppConfigFile();

                //杭座標ファイルの読み込み
                readPilePositFile();

            }
            catch (Exception e)
            {
                //エラー時は処理中断
                throw e;
           }
        }

        private void checkFileNames()
        {
            //呼び出し元から、ファイル名が指定されていない場合以下に設定されている文言で確認してください。

            //指定されたファイルが存在しない
            if (!File.Exists(PilePositFilePath))
            {
                throw new Exception("指定された杭座標ファイルが存在しません：" + PilePositFilePath);
            }

            //指定されたファイルが存在しない
            if (!File.Exists(AppConfigFilePath))
            {
                throw new Exception("指定された設定情報ファイルが存在しません：" + AppConfigFilePath);
            }

        }

        //APPConfigファイルの読込み
        private void readAppConfigFile()
        {
            // Lists from an earlier read are emptied, so readFiles can be called again.
            UnDrawnNum.Clear();
            FileBW.Clear();
            FileBH.Clear();
            FileBWM.Clear();
            FileBHM.Clear();
            using (StreamReader reader = new StreamReader(AppConfigFilePath))
            {
                // Expected layout: a '#block' header, the block count on the next line, then one
                // size line per block after the next '#' line, followed by sections for member
                // numbers, numbering direction, sort key and slab lengths. Only the slab section
                // headers are checked by name; the other sections are recognised by position
                // alone.
                try
                {
                    //先頭行読取
                    string readStr = reader.ReadLine();

                    //対象ファイルかチェック
                    if (!checkAppConfigFile(readStr))
                    {
                        throw new Exception("appconfigファイルが不正です：" + AppConfigFilePath);
                    }

                    //ブロック数の読込み
                    int blockCount = readBlockCount(reader, readStr);

                    //次の項目行まで読み飛ばし
                    while ((readStr = reader.ReadLine()) != null && readStr.Contains("#") == false)
                    {
                    }

                    //断面サイズの読込み
                    readStr = readBeamSizes(reader, readStr);

                    //描画しない部材番号の読込み
                    readStr = readUnDrawnNumbers(reader, readStr);

                    //部材番号採番方向種別の読込み
                    readStr = readElementNumDirection(reader, readStr);

                    //ソート方法の読込み
                    readStr = readElementSortKey(reader, readStr);

                    //床板長さの読込み
                    readStr = readSlabLength(reader, readStr);


                    //ファイルの読込み状態チェック

                    //ブロック数に対して、断面サイズの数がある
                    if (
                        FileBW.Count != blockCount ||
                        FileBH.Count != blockCount
                        )
                    {
                        // Each block needs one size line; for example, a block count of 3 with
                        // only two size lines ends here. This exception carries no message.
                        throw new Exception();
                    }
                }
                finally
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// The readStr argument is overwritten, so the block count must be on the line right after
        /// the header. A null or non-integer line throws from Trim or int.Parse.
        /// </summary>
        private int readBlockCount(StreamReader reader, string readStr)
        {
            //次行(ブロック数)読込み
            readStr = reader.ReadLine();
            readStr = readStr.Trim();

            return int.Parse(readStr);
        }
        //描画しない部材番号を読込み
        private string readUnDrawnNumbers(StreamReader reader, string readStr)
        {
            // Each value line up to the next '#' line is one member number. IsMatch searches the
            // whole line because the pattern has no anchors, so a line passes if any part of it is
            // digits, then P, B or S, then two or more digits, such as 12B05 or -3P100. The line
            // is stored trimmed.
            while ((readStr = reader.ReadLine()) != null && readStr.Contains("#") == false)
            {
                readStr = readStr.Trim();

                //規格外書式チェック

                //3桁以上であることが前提、対象部材以外の桁数チェックはなし
                if (!Regex.IsMatch(readStr, @"-*\d+[PBS]\d{2,}"))
                {
                    throw new Exception("「描画しない部材の部材番号」が不正です：" + readStr);
                }

                UnDrawnNum.Add(readStr);
            }

            // Returns the '#' line that ended the section, or null at end of file, for the next
            // reader.
            return readStr;
        }

        //部材番号番号採番方向種別の読込
        private string readElementNumDirection(StreamReader reader, string readStr)
        {
            // Every value line is parsed, so when several are given the last one wins. A
            // non-integer line throws from int.Parse, and an integer matching neither direction
            // throws the message below.
            while ((readStr = reader.ReadLine()) != null && readStr.Contains("#") == false)
            {
                readStr = readStr.Trim();

                int elementNumSetType = int.Parse(readStr);
                if (elementNumSetType == (int)ElementNumSetter.elementNumDirection.LeftToRight)
                {
                    this.ElementNumDirection = ElementNumSetter.elementNumDirection.LeftToRight;
                }
                else if (elementNumSetType == (int)ElementNumSetter.elementNumDirection.RightToLeft)
                {
                    this.ElementNumDirection = ElementNumSetter.elementNumDirection.RightToLeft;
                }
                else
                {
                    throw new Exception("「部材番号設定方向」が不正です：" + readStr);
                }
            }

            return readStr;
        }
        //ソート方法の読込み
        private string readElementSortKey(StreamReader reader, string readStr)
        {
            // Only 0 or 1 is accepted and is cast straight to elementSortKey. As with the
            // direction section, the last value line wins.
            while ((readStr = reader.ReadLine()) != null && readStr.Contains("#") == false)
            {
                readStr = readStr.Trim();

                if (int.Parse(readStr) == (int)elementSortKey.asc
                    || int.Parse(readStr) == (int)elementSortKey.desc)
                {
                    this.sortKey = (elementSortKey)int.Parse(readStr);
                }
                else
                {
                    throw new Exception("「JSON内での部材番号ソート順」が不正です：" + readStr);
                }
            }
            return readStr;
        }

        /// <summary>
        /// readStr arrives as the header that ended the sort section. An mm section, if present,
        /// must come before the ratio section. If the mm header is followed directly by another '#'
        /// line, no lengths are set and that line is then checked as the ratio header. At least one
        /// section must yield a value or the method throws; the result replaces edgeSlabSettings.
        /// </summary>
        private string readSlabLength(StreamReader reader, string readStr)
        {
            EdgeSlabSettings slabSettings = new EdgeSlabSettings();

            //床板長さ、ブロック端部床版長辺をmm単位で読込
            if (!reader.EndOfStream && readStr.Contains("#slabLengthMM"))
            {
                if (!(readStr = reader.ReadLine()).Contains("#"))
                {
                    slabSettings.SlabLengthes= getSlabLengthMM(readStr);

                    // Moves past blank lines so the ratio header may follow the mm values after
                    // blank lines. At end of file it returns the last line read.
                    readStr = skipBlankLine(reader, readStr);
                }
            }


            //床板長さ、ブロック端部床版長辺を短辺との比率で指定
            if (!reader.EndOfStream && readStr.Contains("#slabLengthRatio"))
            {
                if (!(readStr = reader.ReadLine()).Contains("#"))
                {
                    //長辺に対する短辺長さの割合取得
                    slabSettings.SlabLengthRatio= getSlabLengthRatio(readStr);
                }
            }

            if (!slabSettings.HasSettingValue)
            {
                throw new Exception("設定ファイルで「ブロック端部床板の短辺長」または「中間部床板の辺長に対する端部床板の短辺長の割合」を設定してください。");
            }

            edgeSlabSettings = slabSettings;

            return readStr;
        }

        /// <summary>
        /// Parses one ratio value with surrounding spaces removed. A value such as 0.5 is stored as
        /// is, with no range check.
        /// </summary>
        private static double getSlabLengthRatio(string readStr)
        {
            double slabLengthRatio;

            if (!double.TryParse(readStr.Trim(), out slabLengthRatio))
            {
                throw new Exception("「中間部床板の辺長に対する端部床板の短辺長の割合」の値が不正です：" + readStr);
            }

            return slabLengthRatio;
        }

        /// <summary>
        /// Requires exactly EdgeSlabSettings.SlabLengthCount comma-separated fields, each parsed as
        /// a double. Any unparsable field rejects the whole line, and the message shows the full
        /// line.
        /// </summary>
        private static List<double> getSlabLengthMM(string readStr)
        {
            string[] aryReadStr = readStr.Split(',');

            //値は4個が必要
            if (aryReadStr.Count() != EdgeSlabSettings.SlabLengthCount)
            {
                throw new Exception("「ブロック端部床板の短辺長」のデータ数が不正です：" + readStr);
            }

            List<double> edgeSlabLength = new List<double>();
            for (int i = 0; i < EdgeSlabSettings.SlabLengthCount; i++)
            {
                double length;
                if (double.TryParse(aryReadStr[i], out length))
                {
                    edgeSlabLength.Add(length);
                    continue;
                }
                throw new Exception("「ブロック端部床板の短辺長」の値が不正です：" + readStr);
            }

            return edgeSlabLength;
        }

        //ブロックサイズを読込み
        private string readBeamSizes(StreamReader reader, string readStr)
        {
            // Each line up to the next '#' line is one block. With four values, e.g.
            // 500,1000,400,800, the lists get 500, 1000, 400 and 800. With two, e.g. 500,1000, the
            // third list gets half the second value (500) and the fourth repeats it (1000). Values
            // are parsed as double and truncated by the int cast, so 500.9 becomes 500.
            while ((readStr = reader.ReadLine()) != null && readStr.Contains("#") == false)
            {
                readStr = readStr.Trim();
                string[] aryReadSize = readStr.Split(',');

                //チェック

                //値は2個か4個
                if (aryReadSize.Count() != 2 && aryReadSize.Count() != 4)
                {
                    throw new Exception("データが不正です：" + readStr);
                }
                //岸壁側梁幅
                FileBW.Add((int)double.Parse(aryReadSize[0]));

                //岸壁側梁高
                FileBH.Add((int)double.Parse(aryReadSize[1]));

                if (aryReadSize.Count() == 4)
                {
                    //中間部梁幅
                    FileBWM.Add((int)double.Parse(aryReadSize[2]));

                    //中間部梁高
                    FileBHM.Add((int)double.Parse(aryReadSize[3]));
                }
                else
                {
                    //中間部梁幅が入力なしの際は端部梁高の半分
                    FileBWM.Add((int)(double.Parse(aryReadSize[1]) * 0.5));

                    //中間部梁高が入力なしの際は端部梁高と同じ
                    FileBHM.Add((int)double.Parse(aryReadSize[1]));
                }
            }

            return readStr;
        }


        //APP_Configファイルチェック
        private bool checkAppConfigFile(string readStr)
        {
            string readStrConfig;

            if (string.IsNullOrEmpty(readStr))
            {
                return false;
            }

            readStrConfig = readStr.Trim();
            if (!Regex.IsMatch(readStrConfig, "^#block.*"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Expected layout: a header line with the angle and optional latitude and longitude, one
        /// further non-blank line that is skipped, the pile count, the pile coordinates, exactly
        /// two blank lines, a 'count,start' line for blocks, then one rectangle line per block.
        /// </summary>
        private void readPilePositFile()
        {
            using (StreamReader reader = new StreamReader(PilePositFilePath))
            {
                try
                {
                    string readStr = reader.ReadLine();
                    checkAndReadPilePositFile(readStr);

                    //1行スキップ
                    skipBlankLine(reader, out readStr);
                    // The first call consumes the non-blank line after the header, and this second
                    // call lands on the pile count. Blank lines before either are ignored.
                    skipBlankLine(reader, out readStr);

                    //杭数取得
                    int pileCount = int.Parse(readStr);

                    List<System.Drawing.Point> pilePositList;

                    readPilePositions(reader, pileCount, out pilePositList);

                    //空白行x2のみ可
                    if (skipBlankLine(reader, out readStr) != 2)
                    {
                        throw new Exception("杭座標データ終了の区切り（空白行x2）が検出できません。："  + readStr);
                    }

                    string[] aryReadStr = readStr.Split(',');
                    if (aryReadStr.Count() != 2)
                    {
                        throw new Exception("データが不正です：" + readStr);
                    }

                    //ブロック数
                    int blockCount = int.Parse(aryReadStr[0]);
                    //始点ブロック番号
                    int blockStart = int.Parse(aryReadStr[1]);

                    // The block count used here comes from the pile file, while the size lists
                    // hold one entry per block from the settings file.
                    readBlockFlamePositions(reader, pilePositList, blockCount, blockStart);

                }
                finally
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Block i takes its sizes from index i of the four size lists, so a pile-file block count
        /// larger than the settings count makes the list indexer throw ArgumentOutOfRangeException.
        /// Any number of blank lines between rectangle lines is allowed. End of file stops the loop
        /// early, and the count check after it reports the shortfall.
        /// </summary>
        private void readBlockFlamePositions(StreamReader reader, List<System.Drawing.Point> pilePositList, int blockCount, int blockStart)
        {
            // The list is cleared so that calling readFiles again does not keep blocks from an
            // earlier read.
            BlockList.Clear();

            string readStr = string.Empty;
            for (int i = 0; i < blockCount; i++)
            {
                //空白行は無視
                skipBlankLine(reader, out readStr);
                if (readStr == string.Empty)
                {
                    break;
                }
                string[] aryReadStr = readStr.Split(',');

                if (aryReadStr.Count() != 4)
                {
                    throw new Exception("データが不正です：" + readStr);
                }

                //左上スタート
                System.Drawing.Point ptBlockFlameLeftTop = new System.Drawing.Point((int)(double.Parse(aryReadStr[0]) * 1000), (int)(double.Parse(aryReadStr[1]) * 1000));

                //右下エンド
                System.Drawing.Point ptBlockFlameRightBottom = new System.Drawing.Point((int)(double.Parse(aryReadStr[2]) * 1000), (int)(double.Parse(aryReadStr[3]) * 1000));

                List<System.Drawing.Point> blockPilePositList = pilePositList
                    .Where(pile => pile.X >= ptBlockFlameLeftTop.X && pile.X <= ptBlockFlameRightBottom.X)
                    .Where(pile => pile.Y >= ptBlockFlameRightBottom.Y && pile.Y <= ptBlockFlameLeftTop.Y)
                    .OrderBy(pile => pile.X).ThenBy(pile => pile.Y)
                    .ToList();

                // Block numbers run on from blockStart, so a start of 5 gives 5, 6 and 7 for three
                // blocks.
                BlockData blockData = new BlockData(blockStart + i, blockPilePositList, FileBW[i], FileBH[i], FileBWM[i], FileBHM[i]);

                blockData.BlockFlameLeftTop = ptBlockFlameLeftTop;
                blockData.BlockFlameRightBottom = ptBlockFlameRightBottom;

                BlockList.Add(blockData);
            }

            if (BlockList.Count != blockCount)
            {
                throw new Exception
                    (string.Format("ブロックデータ数が不正です。\nブロック数に{0}が指定されましたが、ブロック対角座標データ数は{1}でした。"
                    , blockCount, BlockList.Count));
            }
        }

        /// <summary>
        /// Reads until pileCount points are held. Coordinates are multiplied by 1000 and truncated,
        /// so 12.3456,7.8 becomes (12345, 7800). A single blank line between piles is allowed,
        /// while two or more throw. End of file stops the loop without an error here, leaving the
        /// shortfall to the separator check in the caller.
        /// </summary>
        private void readPilePositions(StreamReader reader, int pileCount, out List<System.Drawing.Point> pilePositList)
        {
            pilePositList = new List<System.Drawing.Point>();

            string readStr = string.Empty;
            while (pilePositList.Count < pileCount)
            {
                //空白行スキップ
                int blankLineCount = skipBlankLine(reader, out readStr);

                if (readStr == string.Empty)
                {
                    break;
                }

                //杭の連続は2本まで。
                if (blankLineCount >= 2)
                {
                    throw new Exception
                        (string.Format("杭座標データ数が不正です。\n杭数に{0}が指定されましたが、杭座標データ数は{1}でした。"
                        , pileCount, pilePositList.Count));
                }

                string[] aryReadStr = readStr.Split(',');

                if (aryReadStr.Count() != 2)
                {
                    throw new Exception("データが不正です：" + readStr);
                }

                pilePositList.Add(new System.Drawing.Point((int)(double.Parse(aryReadStr[0]) * 1000), (int)(double.Parse(aryReadStr[1]) * 1000)));
            }
        }

        /// <summary>
        /// Returns the first line whose content, with tabs and spaces removed, is not empty,
        /// without trimming it. If the stream ends first, it returns the last blank line read, or
        /// the passed-in value when nothing was left to read.
        /// </summary>
        private string skipBlankLine(StreamReader reader, string readStr)
        {
            while (!reader.EndOfStream)
            {
                readStr = reader.ReadLine();
                if (readStr.Replace("\t", "").Trim() != string.Empty)
                {
                    break;
                }
            }
            return readStr;
        }
        /// <summary>
        /// Returns how many blank lines came before the line placed in readStr, which is trimmed
        /// with tabs removed. At end of file readStr is empty, and callers use this to detect the
        /// end. For example, two blank lines and then 3,1 give 2 and "3,1".
        /// </summary>
        private int skipBlankLine(StreamReader reader, out string readStr)
        {
            int skipLineCount = 0;
            readStr = string.Empty;
            while (!reader.EndOfStream)
            {
                readStr = reader.ReadLine().Replace("\t", "").Trim();
                if (readStr != string.Empty)
                {
                    break;
                }
                skipLineCount++;
            }
            return skipLineCount;
        }

        /// <summary>
        /// Reads the first pile-file line as comma-separated values: column 1 is the angle, and
        /// columns 2 and 3 are the latitude and longitude. With only one or two columns, the second
        /// column is not read.
        /// </summary>
        private void checkAndReadPilePositFile(string readStr)
        {
            //空白チェック
            if (string.IsNullOrEmpty(readStr))
            {
                throw new Exception("ROV杭座標ファイルの先頭行が空白になっています。\n" + PilePositFilePath);
            }

            string[] readData = readStr.Split(',');
            //読込データの数は1以上
            if (readData.Length < 1)
            {
                throw new Exception("ROV杭座標ファイルの先頭行には、岸壁法線の方位、緯度、経度を設定してください。\n" + PilePositFilePath);
            }

            Double value;
            //数値チェック
            if (!Double.TryParse(readData[0].Trim(), out value))
            {
                throw new Exception("岸壁法線の方位(1カラム目)が不正です。\n" + PilePositFilePath);
            }
            //読込データ取得
            RotateAngle = value;

            //緯度、経度は指定がある場合のみ読込
            if (readData.Length >= 3)
            {
                if (!Double.TryParse(readData[1].Trim(), out value))
                {
                    throw new Exception("ローカル座標原点の緯度(2カラム目)が不正です。\n" + PilePositFilePath);
                }
                //読込データ取得
                Latitude = value;

                if (!Double.TryParse(readData[2].Trim(), out value))
                {
                    throw new Exception("ローカル座標原点の経度(3カラム目)が不正です。\n" + PilePositFilePath);
                }
                //読込データ取得
                Longitude = value;
            }
        }
    }
}
