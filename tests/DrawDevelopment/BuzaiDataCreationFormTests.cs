/*
 * Runs the block data creation form end to end without showing it. Create fills the pile file,
 * config file and output folder boxes by control name, presses the create button and returns the
 * ModalDialogs whose Seen texts the tests search for messages. The tests check what is written
 * under one folder per block: the canvas image, the block JSON and one picture per section. They
 * also check that bad input shows its message and leaves no output folder, and that a form opened
 * on an existing output folder lists blocks and parts and frames the chosen part. BlueBounds and
 * DarkPixels read the picture box back through Render, one pixel at a time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using drawDevelopment;
using explodedLibrary;
using Tests.Common;
using Xunit;
using static Tests.DrawDevelopment.InputFiles;

namespace Tests.DrawDevelopment
{
    public class BuzaiDataCreationFormTests
    {
        // 作成 with the chosen files and output folder, as the form started without arguments.
        private static ModalDialogs Create(string outDir, string pileFile, string configFile)
        {
            // The dialog watcher exists before the form is built, so messages raised in the form's
            // constructor and in the click both reach its Seen list.
            var d = new ModalDialogs();
            using (var form = new BuzaiDataCreationForm())
            {
                // Controls are found by their designer names through Controls.Find with a deep
                // search, so renaming a control breaks these tests.
                Get<TextBox>(form, "textPileFile").Text = pileFile;
                Get<TextBox>(form, "textConfigFile").Text = configFile;
                Get<TextBox>(form, "textOutputDir").Text = outDir;
                // InputFiles.Click calls the protected OnClick through reflection, so the button
                // works although the form is never shown.
                Click(Get<Button>(form, "buttonCreate"));
            }
            // The watcher is disposed only after the form's using block ends, and callers read
            // Seen from the disposed instance.
            d.Dispose();
            return d;
        }

        [Fact]
        public void Load_RefusesWithoutLicenceAndCloses()
        {
            // The form is not put in a using block, because the test expects the form to dispose
            // itself once the licence check refuses.
            var form = new BuzaiDataCreationForm();
            using (var d = new ModalDialogs())
            {
                // Show raises Load, which is where the refusal message appears.
                form.Show();
                Assert.Contains(d.Seen, s => s.Contains("システム提供者により、本プログラムの起動が許可されていません。"));
            }
            // Closing a form opened with Show disposes it, so IsDisposed proves that the refusal
            // also closed the form.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Create_WritesImageJsonAndSectionPicturesPerBlock()
        {
            // Each run gets its own temporary folder, and the output subfolder "out" is not
            // created beforehand.
            string dir = NewDir(), outDir = Path.Combine(dir, "out");
            // Piles describes two blocks, so Block1 and Block2 are expected.
            var d = Create(outDir, Write(dir, "pile.csv", Piles), Write(dir, "config.txt", Config()));

            // A successful run shows no message at all.
            Assert.Empty(d.Seen);
            foreach (int n in new[] { 1, 2 })
            {
                string blockDir = Path.Combine(outDir, "Block" + n);
                using (var image = new Bitmap(Path.Combine(blockDir, "Image_" + n + ".png")))
                {
                    // Every block image is drawn on the same 2000 × 1500 canvas, whatever the
                    // block's size.
                    Assert.Equal(new Size(2000, 1500), image.Size);
                    Assert.True(image.GetPixel(image.Width / 2, image.Height / 2).R > 0); // not an empty (transparent black) canvas
                }
                // Each block folder's JSON holds exactly that one block.
                Block block = new ExplodeJson().ImportJsonFile(Path.Combine(blockDir, "BlockTree_" + n + ".json")).Single();
                Assert.Equal(n, block.Number);
                Assert.Equal("Image_" + n + ".png", block.Filename);
                // Part types come in this fixed order.
                Assert.Equal(new[] { "床版", "梁部", "杭頭部" }, block.PartsType.Select(t => t.Name));
                Assert.Equal(6, block.PartsType[2].Parts.Count); // every pile head
                var parts = block.PartsType.SelectMany(t => t.Parts).ToList();
                // 3 × 2 piles give 49 parts per block, 6 of them pile heads.
                Assert.Equal(49, parts.Count);
                // Part names are unique within the block.
                Assert.Equal(parts.Count, parts.Select(p => p.Name).Distinct().Count());
                var sections = parts.SelectMany(p => p.Sections).ToList();
                Assert.All(parts, p => Assert.NotEmpty(p.Sections));
                // Section file names are relative to the block folder.
                Assert.All(sections, s => Assert.True(File.Exists(Path.Combine(blockDir, s.Filename)), s.Filename));
                // Every PNG whose name starts with the block number must be a section picture;
                // "Image_1.png" starts with "I" and is not counted.
                Assert.Equal(sections.Count, Directory.GetFiles(blockDir, n + "*.png").Length);
            }
            Assert.Equal(new[] { "Block1", "Block2" }, Directory.GetDirectories(outDir).Select(Path.GetFileName).OrderBy(x => x));
            // The pattern also catches stray "Block" files written next to the output folder
            // instead of inside it.
            Assert.Empty(Directory.GetFiles(dir, "*Block*")); // nothing written beside the output folder
        }

        /// <summary>
        /// One case points at a pile file that was never written; the other names a member "X1"
        /// that is not a valid member number.
        /// </summary>
        [Theory]
        [InlineData("missing.csv", "#block\n2\n", "指定された杭座標ファイルが存在しません")]
        [InlineData("pile.csv", "#block\n2\n#size\n800,600\n800,600\n#undrawn\nX1\n", "「描画しない部材の部材番号」が不正です：X1")]
        public void Create_InputErrorShowsMessageAndWritesNothing(string pileName, string config, string message)
        {
            string dir = NewDir(), outDir = Path.Combine(dir, "out");
            Write(dir, "pile.csv", Piles);

            // Only "pile.csv" is written, so the "missing.csv" case passes a path that does not
            // exist.
            var d = Create(outDir, Path.Combine(dir, pileName), Write(dir, "config.txt", config));

            Assert.Contains(d.Seen, s => s.Contains(message));
            // The output folder must not exist afterwards, so input is validated before anything
            // is written.
            Assert.False(Directory.Exists(outDir));
        }

        [Fact]
        public void Review_ListsBlocksDrawsThemAndFramesTheChosenPart()
        {
            // The same folder is first the creation output and then the folder the review form
            // opens.
            string dir = NewDir();
            Assert.Empty(Create(dir, Write(dir, "pile.csv", Piles), Write(dir, "config.txt", Config())).Seen);

            // Passing the output folder to the constructor opens the form for review of existing
            // results.
            using (var d = new ModalDialogs())
            using (var form = new BuzaiDataCreationForm(dir))
            {
                // In review the output folder is fixed and cannot be edited.
                Assert.True(Get<TextBox>(form, "textOutputDir").ReadOnly);
                Assert.Equal(dir, Get<TextBox>(form, "textOutputDir").Text);
                var blocks = Get<ListBox>(form, "listBlocks");
                Assert.Equal(new object[] { "Block1", "Block2" }, blocks.Items.Cast<object>());
                // Selecting Block2 fills listParts and draws that block.
                blocks.SelectedIndex = 1;
                var parts = Get<ListBox>(form, "listParts");
                Assert.Equal(49, parts.Items.Count);

                var picture = Get<PictureBox>(form, "pictureBlock");
                // Before any part is chosen, no strong blue pixel may appear.
                Rectangle before = BlueBounds(picture);
                Assert.True(before.IsEmpty);
                // More than 1000 pixels darker than half brightness shows that the block image was
                // loaded.
                Assert.True(DarkPixels(picture) > 1000); // the block drawing is shown

                // Part names carry the block number, so Block2's parts start with "2".
                parts.SelectedItem = "2B0203";
                Rectangle frame = BlueBounds(picture);
                Assert.False(frame.IsEmpty);

                // The frame surrounds the part's sections, drawn at the scale that fits the picture.
                var part = new ExplodeJson().ImportJsonFile(Path.Combine(dir, "Block2", "BlockTree_2.json")).Single()
                    .PartsType.SelectMany(t => t.Parts).Single(p => p.Name == "2B0203");
                // The part's extent in canvas pixels is the union of its sections' NetRects.
                float minX = part.Sections.Min(s => s.NetRect.X), maxX = part.Sections.Max(s => s.NetRect.X + s.NetRect.Width);
                float minY = part.Sections.Min(s => s.NetRect.Y), maxY = part.Sections.Max(s => s.NetRect.Y + s.NetRect.Height);
                // The 2000 × 1500 canvas is fitted into the picture box keeping its aspect, so the
                // smaller ratio wins; a 500 × 300 client gives min(0.25, 0.2) = 0.2.
                float scale = Math.Min(picture.ClientSize.Width / 2000f, picture.ClientSize.Height / 1500f);
                // The frame's centre may lie up to 6 pixels from the scaled centre of the
                // sections.
                Assert.InRange(frame.Left + frame.Width / 2f, (minX + maxX) / 2 * scale - 6, (minX + maxX) / 2 * scale + 6);
                // NetRect y counts upwards from the canvas bottom, so the screen y is (1500 − y) ×
                // scale; a centre at y 1000 with scale 0.2 lands at 100.
                Assert.InRange(frame.Top + frame.Height / 2f, (1500 - (minY + maxY) / 2) * scale - 6, (1500 - (minY + maxY) / 2) * scale + 6);
                // The frame may be up to 16 pixels wider than the sections but never narrower; its
                // height is not checked.
                Assert.InRange(frame.Width, (maxX - minX) * scale, (maxX - minX) * scale + 16);
                Assert.Empty(d.Seen);
            }
        }

        /// <summary>
        /// Returns the smallest rectangle holding every strongly blue pixel, or Rectangle.Empty
        /// when there is none.
        /// </summary>
        private static Rectangle BlueBounds(PictureBox picture)
        {
            using (var bitmap = Render(picture))
            {
                int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        // Blue above 200 with red and green below 60 counts as the frame colour.
                        if (c.B > 200 && c.R < 60 && c.G < 60)
                        {
                            left = Math.Min(left, x); top = Math.Min(top, y); right = Math.Max(right, x); bottom = Math.Max(bottom, y);
                        }
                    }
                // right stays −1 when nothing matched; the +1 makes the edges exclusive, so a
                // single pixel at (5,7) gives a 1 × 1 rectangle.
                return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
            }
        }

        /// <summary>
        /// Counts the pixels whose HSL brightness is below 0.5.
        /// </summary>
        private static int DarkPixels(PictureBox picture)
        {
            using (var bitmap = Render(picture))
            {
                int count = 0;
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f) count++;
                return count;
            }
        }

        /// <summary>
        /// Returns a new bitmap of the whole control, which the caller must dispose.
        /// </summary>
        private static Bitmap Render(PictureBox picture)
        {
            var bitmap = new Bitmap(picture.Width, picture.Height);
            picture.DrawToBitmap(bitmap, new Rectangle(Point.Empty, picture.Size));
            return bitmap;
        }
    }
}
