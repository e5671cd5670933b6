/*
 * Tests for the image-labelling form Form1, driven from outside through its controls. Controls are
 * found by their designer names, private fields are reached by reflection, and the picture box's
 * protected mouse handlers are invoked directly. Modal dialogs are answered by a timer that finds
 * the first visible form other than the test's own in Application.OpenForms. Parallel tests would
 * see each other's forms there, so the assembly attribute below runs them one at a time. xUnit
 * builds a new instance per test, so each test gets its own form and its own temporary folder, and
 * Dispose removes both.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HOGLabel.Tests
{
    // Each test creates Form1 as Program does, shows it and drives its controls by their designer
    // names; the modal dialogs are answered from a timer that ticks while they are open.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// A random name under the temp path gives each test its own folder; Dispose deletes it
        /// recursively with everything the test wrote.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly Form1 form = new Form1();

        public Form1Tests()
        {
            Directory.CreateDirectory(dir);
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        T Get<T>(string name) where T : Control
        {
            // The search includes nested containers. It throws if no control has the name, or if
            // the found control is not a T.
            return (T)form.Controls.Find(name, true)[0];
        }

        ListBox Files { get { return Get<ListBox>("lstFiles"); } }
        ListBox Boxes { get { return Get<ListBox>("lstContent"); } }
        /// <summary>
        /// Reads back the detail list as text, six lines per box or a single "No box" line.
        /// </summary>
        string[] BoxLines { get { return Boxes.Items.Cast<string>().ToArray(); } }

        void MakeJpg(string name)
        {
            // A blank 400x300 image; ChoosingAnImageShowsItAndListsItsBoxes checks this size.
            using (var bitmap = new Bitmap(400, 300))
            {
                bitmap.Save(Path.Combine(dir, name), ImageFormat.Jpeg);
            }
        }

        // Clicks the button and answers the dialog it opens by pressing the named button.
        void ClickAnswering(string buttonName, string answer, Action<Form> fill)
        {
            // A WinForms timer ticks on the UI thread. PerformClick blocks while the modal dialog
            // pumps messages, which is what lets the tick run.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                if (dialog == null) return;
                // Stopping before answering makes the handler act only once, on the first tick
                // that finds a dialog. Until then it keeps polling every 100 ms.
                timer.Stop();
                fill(dialog);
                // The answer must match a button's text exactly, such as "Open" or "OK"; otherwise
                // First throws.
                dialog.Controls.OfType<Button>().First(b => b.Text == answer).PerformClick();
            };
            timer.Start();
            Get<Button>(buttonName).PerformClick();
            timer.Dispose();
        }

        T Field<T>(string name)
        {
            // Returns the private instance field of Form1 with this name; a wrong name yields a
            // null FieldInfo and a NullReferenceException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Mono's file dialog makes thumbnails of the pictures in the folder it opens in, and can
        // deadlock when it is closed while at it, so it opens in an empty folder.
        void ClickPickingFile(string buttonName, string path)
        {
            Field<OpenFileDialog>("dlgFile").InitialDirectory = Directory.CreateDirectory(Path.Combine(dir, "start")).FullName;
            // The file name is typed into the editable ComboBox whose type is exactly ComboBox,
            // which leaves out subclasses and drop-down-list boxes, and then Open is pressed.
            ClickAnswering(buttonName, "Open", dialog => dialog.Controls.OfType<ComboBox>()
                .First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList)
                .Text = path);
        }

        /// <summary>
        /// Writes a dataset of two 400x300 images in which boxesOfA become the boxes of a.jpg and
        /// b.jpg has none, loads it through the Load XML button and returns its path.
        /// </summary>
        string LoadSet(string boxesOfA)
        {
            MakeJpg("a.jpg");
            MakeJpg("b.jpg");
            string xml = Path.Combine(dir, "train.xml");
            File.WriteAllText(xml, "<dataset><images><image file=\"a.jpg\">" + boxesOfA +
                "</image><image file=\"b.jpg\"/></images></dataset>");
            ClickPickingFile("btnLoadXML", xml);
            return xml;
        }

        void Mouse(string handler, int x, int y)
        {
            // Mouse events go straight to the picture box as left-button presses at client
            // coordinates.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Get<PictureBox>("picImage"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        void Drag(int x0, int y0, int x1, int y1)
        {
            Mouse("OnMouseDown", x0, y0);
            for (int step = 1; step <= 10; step++)
            {
                // Integer steps reach the end exactly; from 350 to 250 the moves go 340, 330 and
                // so on down to 250.
                Mouse("OnMouseMove", x0 + (x1 - x0) * step / 10, y0 + (y1 - y0) * step / 10);
            }
            Mouse("OnMouseUp", x1, y1);
        }

        static string[] Listed(int index, int left, int top, int width, int height)
        {
            // Left is listed before top, the reverse of the attribute order in the XML.
            return new[] { "Rect " + index + ":", "Left = " + left, "Top = " + top, "Width = " + width,
                "Height = " + height, "--------------" };
        }

        /// <summary>
        /// The second box lies far outside a 400x300 image, and the tests expect it kept and listed
        /// unchanged.
        /// </summary>
        const string TwoBoxes = "<box top=\"60\" left=\"50\" width=\"100\" height=\"80\"/>" +
            "<box top=\"33000\" left=\"40000\" width=\"10\" height=\"20\"/>";

        [Fact]
        public void SelectFolderShowsTheChosenFolder()
        {
            // Presetting the path means pressing OK returns this folder.
            Field<FolderBrowserDialog>("dlgFolder").SelectedPath = dir;
            ClickAnswering("btnFolder", "OK", dialog => { });
            Assert.Equal(dir, Get<TextBox>("txtFolder").Text);
        }

        [Fact]
        public void CreateXmlListsTheFoldersJpgFilesAndWritesThemWithoutBoxes()
        {
            MakeJpg("a.jpg");
            MakeJpg("b.jpg");
            // The PNG must not be listed or written; only the JPEG files are.
            using (var bitmap = new Bitmap(10, 10)) bitmap.Save(Path.Combine(dir, "c.png"), ImageFormat.Png);
            Get<TextBox>("txtFolder").Text = dir;
            Get<Button>("btnCreateXML").PerformClick();

            // Sorting makes the check independent of the order in which files are listed.
            Assert.Equal(new[] { "a.jpg", "b.jpg" }, Files.Items.Cast<string>().OrderBy(n => n));
            var xml = new XmlDocument();
            xml.Load(Path.Combine(dir, "training01.xml"));
            Assert.Equal(new[] { "a.jpg", "b.jpg" }, xml.SelectNodes("/dataset/images/image/@file")
                .Cast<XmlNode>().Select(n => n.Value).OrderBy(n => n));
            Assert.Empty(xml.SelectNodes("//box"));
            Files.SelectedIndex = 1;

            File.Delete(Path.Combine(dir, "training01.xml"));
            Get<TextBox>("txtXMLFileName").Text = "";
            Get<Button>("btnCreateXML").PerformClick();
            // With an empty XML file name the list is cleared and no file is written, so only the
            // three images remain.
            Assert.Empty(Files.Items);
            Assert.Equal(new[] { "a.jpg", "b.jpg", "c.png" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));

            // The image chosen in the last list is no longer chosen: the next drag adds no box.
            string one = Directory.CreateDirectory(Path.Combine(dir, "one")).FullName;
            File.Move(Path.Combine(dir, "a.jpg"), Path.Combine(one, "a.jpg"));
            Get<TextBox>("txtFolder").Text = one;
            Get<TextBox>("txtXMLFileName").Text = "training01.xml";
            Get<Button>("btnCreateXML").PerformClick();
            Drag(10, 10, 50, 50);
            Assert.Equal(new[] { "No box" }, BoxLines);
        }

        [Fact]
        public void LoadXmlListsItsImagesInOrder()
        {
            string xml = LoadSet(TwoBoxes);
            // Images keep the order they have in the file.
            Assert.Equal(new[] { "a.jpg", "b.jpg" }, Files.Items.Cast<string>());
            Assert.Equal(xml, Get<TextBox>("txtXMLFullPath").Text);
        }

        [Fact]
        public void ChoosingAnImageShowsItAndListsItsBoxes()
        {
            LoadSet(TwoBoxes);
            Files.SelectedIndex = 0;
            Assert.Equal(new Size(400, 300), Get<PictureBox>("picImage").Image.Size);
            // Boxes appear in file order, numbered from 0.
            Assert.Equal(Listed(0, 50, 60, 100, 80).Concat(Listed(1, 40000, 33000, 10, 20)), BoxLines);

            Files.SelectedIndex = 1;
            Assert.Equal(new[] { "No box" }, BoxLines);
        }

        [Fact]
        public void DraggingUpAndLeftOnThePictureAddsABox()
        {
            LoadSet(TwoBoxes);
            Files.SelectedIndex = 0;
            // Dragging up and left still yields a top-left corner and a positive size: left 250,
            // top 180, width 100, height 100.
            Drag(350, 280, 250, 180);
            // The first 12 lines belong to the two loaded boxes.
            Assert.Equal(Listed(2, 250, 180, 100, 100), BoxLines.Skip(12));

            Mouse("OnMouseDown", 5, 5);
            Mouse("OnMouseUp", 5, 5);
            // A click without movement adds no box, leaving three boxes of six lines each.
            Assert.Equal(18, BoxLines.Length);
        }

        [Fact]
        public void LockedAspectRatioSetsTheHeightAndTheSpinnerRegrids()
        {
            var spinner = Get<NumericUpDown>("updAspectRatio");
            Get<CheckBox>("chkAspectRatio").Checked = true;
            Assert.True(spinner.Enabled);

            LoadSet("");
            Files.SelectedIndex = 1;
            spinner.Value = 1.5M;
            // With ratio 1.5 the height is set from the width: 200 × 1.5 = 300, and the dragged
            // height of 40 is ignored.
            Drag(10, 10, 210, 50);
            Assert.Equal(Listed(0, 10, 10, 200, 300), BoxLines);

            spinner.Value = 0.1M;
            // Starting from 0.1, one step up lands on 1.25, and the increment becomes 0.25.
            spinner.UpButton();
            Assert.Equal(1.25M, spinner.Value);
            Assert.Equal(0.25M, spinner.Increment);
        }

        [Fact]
        public void SelectingADetailLineSelectsItsBox()
        {
            LoadSet(TwoBoxes);
            Files.SelectedIndex = 0;
            Boxes.SelectedIndex = 9;
            Assert.Equal("Rect 1:", Boxes.SelectedItem);
        }

        [Fact]
        public void RemoveSelectedBoxRenumbersTheRest()
        {
            LoadSet(TwoBoxes + "<box top=\"1\" left=\"2\" width=\"3\" height=\"4\"/>");
            Files.SelectedIndex = 0;
            Boxes.SelectedIndex = 6;
            Get<Button>("btnRemoveBox").PerformClick();
            Assert.Equal(Listed(0, 50, 60, 100, 80).Concat(Listed(1, 2, 1, 3, 4)), BoxLines);

            Files.SelectedIndex = 1;
            Drag(10, 10, 20, 20);
            Boxes.SelectedIndex = 0;
            Get<Button>("btnRemoveBox").PerformClick();
            Assert.Equal(new[] { "No box" }, BoxLines);
        }

        [Fact]
        public void RemoveSelectedImageDropsItAndShowsTheOneAbove()
        {
            string xml = LoadSet(TwoBoxes);
            Files.SelectedIndex = 1;
            Get<Button>("btnRemoveImage").PerformClick();
            Assert.Equal(new[] { "a.jpg" }, Files.Items.Cast<string>());
            // Removing the last image moves the selection to the one above it, and that image's
            // boxes are shown.
            Assert.Equal(0, Files.SelectedIndex);
            Assert.Equal(Listed(0, 50, 60, 100, 80).Concat(Listed(1, 40000, 33000, 10, 20)), BoxLines);

            ClickPickingFile("btnSave", xml);
            var saved = new XmlDocument();
            saved.Load(xml);
            Assert.Equal(new[] { "a.jpg" }, saved.SelectNodes("//image/@file").Cast<XmlNode>().Select(n => n.Value));
        }

        [Fact]
        public void SaveXmlWritesEveryBoxToThePickedFile()
        {
            string xml = LoadSet(TwoBoxes);
            string other = Path.Combine(dir, "other.xml");
            File.Copy(xml, other);
            string before = File.ReadAllText(xml);
            Files.SelectedIndex = 1;
            Drag(10, 20, 40, 60);
            // Saving writes to the picked file only; the loaded file stays as it was.
            ClickPickingFile("btnSave", other);

            var saved = new XmlDocument();
            saved.Load(other);
            // Boxes are written in order: a.jpg's two, then the dragged one on b.jpg, with top 20,
            // left 10, width 30 and height 40.
            Assert.Equal(new[] { "60 50 100 80", "33000 40000 10 20", "20 10 30 40" }, saved.SelectNodes("//box")
                .Cast<XmlElement>().Select(b => string.Join(" ", new[] { "top", "left", "width", "height" }.Select(b.GetAttribute))));
            Assert.Equal(before, File.ReadAllText(xml));

            ClickPickingFile("btnLoadXML", other);
            Files.SelectedIndex = 1;
            Assert.Equal(Listed(0, 10, 20, 30, 40), BoxLines);
        }
    }
}
