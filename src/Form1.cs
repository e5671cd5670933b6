/*
 * A Windows Forms tool for drawing rectangular boxes on images and storing them in an XML file
 * with a dataset, images, image and box layout. The image list comes either from loading an
 * existing XML file or from scanning a folder for .jpg files, which also writes a new XML file
 * with no boxes yet. Choosing an image loads it and lists its boxes. Dragging on the picture adds
 * a box, clicking a Rect line in the box list highlights that box, and the remove buttons delete a
 * box or an image. The shared state is lstImageElements, whose order matches lstFiles item for
 * item, plus fileIndex and rectIndex, which point into that list and into the chosen image's
 * boxes. Save XML writes the whole list back out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace HOGLabel
{
    public partial class Form1 : Form
    {
        string strXMLFileName;
        string strFolder;
        /// <summary>
        /// One entry per image, kept in step with lstFiles so that a list-box index is also an
        /// index here; removal must always happen in both at the same position.
        /// </summary>
        List<ImageElement> lstImageElements;
        int fileIndex;
        /// <summary>
        /// Index of the highlighted box within the chosen image's RectangleList, or -1 for none; it
        /// is reset whenever the image changes or a box is removed.
        /// </summary>
        int rectIndex;
        /// <summary>
        /// Unmarked copy of the chosen image, used as the clean background for each drag preview
        /// and put back once the drag ends.
        /// </summary>
        Bitmap OriginalImage;
        Rect selectedRect;
        Point startPoint;
        bool IsSelecting = false;
        /// <summary>
        /// Last value seen in the aspect-ratio box, used to spot the step into or out of its
        /// minimum of 0.1; it stays 0 until groupBox3 raises Enter, which sets it to 1.
        /// </summary>
        decimal prevUpDown;

        public Form1()
        {
            InitializeComponent();
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            if (dlgFolder.ShowDialog() == DialogResult.OK)
            {
                strFolder = dlgFolder.SelectedPath;
                txtFolder.Text = strFolder;
            }
        }

        private void lstFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change of image clears the box highlight, because rectIndex refers to the old
            // image's boxes.
            fileIndex = lstFiles.SelectedIndex;
            rectIndex = -1;
            if (fileIndex == -1)
            {
                MessageBox.Show("Item is not available in ListBox");
            }
            else
            {
                lstContent.Items.Clear();
                ImageElement ie = lstImageElements[fileIndex];
                // The image is loaded from ImageFullPath, so every path set by the XML loader or
                // the folder scan must point to a readable image file.
                picImage.Load(ie.ImageFullPath);

                var index = 0;
                if (ie.RectangleList.Count==0)
                {
                    // The placeholder does not start with "Rect", so
                    // lstContent_SelectedIndexChanged never treats it as a box.
                    lstContent.Items.Add("No box");
                   
                }else
                {
                    // Each box gives six lines: a "Rect n:" header, its four values and a
                    // separator. The selection handler depends on the header form to recover n.
                    foreach(Rect r in ie.RectangleList)
                    {
                        var strDetail = "Rect " + index.ToString() + ":";
                        lstContent.Items.Add(strDetail);
                        strDetail = "Left = " + r.X;
                        lstContent.Items.Add(strDetail);
                        strDetail = "Top = " + r.Y;
                        lstContent.Items.Add(strDetail);
                        strDetail = "Width = " + r.Width;
                        lstContent.Items.Add(strDetail);
                        strDetail = "Height = " + r.Height;
                        lstContent.Items.Add(strDetail);
                        strDetail = "--------------";
                        lstContent.Items.Add(strDetail);
                        index++;
                    }
                }
                
                // The copy is taken after the load and before any drawing, so drag previews always
                // start from the unmarked picture.
                OriginalImage = new Bitmap(picImage.Image);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current file name preselected, and the save goes to the
            // path the user picks.
            dlgFile.FileName = Path.GetFileName(strXMLFileName);
            if(dlgFile.ShowDialog()==DialogResult.OK)
            {
                createXML(dlgFile.FileName);
            }                       
        }

        private void btnLoadXML_Click(object sender, EventArgs e)
        {
            if (dlgFile.ShowDialog() == DialogResult.OK)
            {
                // The whole list is rebuilt from the chosen file, so boxes not yet saved for the
                // previous list are dropped.
                fileIndex = -1;
                rectIndex = -1;
                lstImageElements = new List<ImageElement>();
                lstFiles.Items.Clear();
                
                strXMLFileName = dlgFile.FileName;
                // Image file names in the XML are resolved against the folder that holds the XML
                // file, not against the folder typed in txtFolder.
                strFolder = Path.GetDirectoryName(strXMLFileName);
                txtFolder.Text = strFolder;
                txtXMLFullPath.Text = strXMLFileName;
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, the document loads without fetching any external resources it
                // refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strXMLFileName);
                XmlNode imagesNode = xmlDoc.SelectSingleNode("/dataset/images");
                // The file must have /dataset/images; image elements are read from its direct
                // children, each with a file attribute.
                XmlNodeList imageNodes = imagesNode.SelectNodes("image");
                

                foreach (XmlNode imageNode in imageNodes)
                {                    
                    ImageElement ie = new ImageElement();
                    
                    ie.ImageName = imageNode.Attributes.GetNamedItem("file").Value;
                    XmlNodeList boxNodes = imageNode.SelectNodes("box");
                    // Path.Combine joins the folder and the name, so for a folder "C:\data" and
                    // file "a.jpg" the full path is "C:\data\a.jpg".
                    ie.ImageFullPath = Path.Combine(strFolder, ie.ImageName);                    
                    foreach (XmlNode boxNode in boxNodes)
                    {
                        Rect r = new Rect();
                        // Coordinates are parsed as 32-bit values, like Rect, so a value that
                        // is not an integer throws.
                        r.X = Convert.ToInt32(boxNode.Attributes.GetNamedItem("left").Value);
                        // Each box must carry all four attributes; the names, not their order in
                        // the file, decide which property gets each value.
                        r.Y = Convert.ToInt32(boxNode.Attributes.GetNamedItem("top").Value);
                        r.Width = Convert.ToInt32(boxNode.Attributes.GetNamedItem("width").Value);
                        r.Height = Convert.ToInt32(boxNode.Attributes.GetNamedItem("height").Value);
                        ie.RectangleList.Add(r);
                    }

                    lstImageElements.Add(ie);
                }

                foreach(ImageElement ie in lstImageElements)
                {
                    // Names are added in the same order as lstImageElements, which keeps the two
                    // lists' indexes matched.
                    lstFiles.Items.Add(ie.ImageName);
                }

            }
        }

        private void btnCreateXML_Click(object sender, EventArgs e)
        {
            strFolder = txtFolder.Text;
            // The image list is cleared before the checks below, so an empty folder or a missing
            // file name leaves it empty.
            lstFiles.Items.Clear();
            if ((Directory.Exists(strFolder))&&(txtXMLFileName.Text!=""))
            {
                // Only .jpg files directly in the folder are taken; subfolders are not searched.
                string[] jpegFiles = Directory.GetFiles(strFolder, "*.jpg");
                if (jpegFiles.Length!=0)
                {
                    lstImageElements = new List<ImageElement>();
                    // No image of the new list is chosen yet, as after Load XML File.
                    fileIndex = -1;
                    List<string> originalPath = new List<string>();
                    foreach(string filePath in jpegFiles)
                    {
                        lstFiles.Items.Add(Path.GetFileName(filePath));
                        originalPath.Add(filePath);
                        ImageElement ie = new ImageElement();
                        ie.ImageName = Path.GetFileName(filePath);
                        ie.ImageFullPath = filePath;
                        lstImageElements.Add(ie);
                    }
                    // The new file lists every image with no boxes and is written into the scanned
                    // folder under the name typed in txtXMLFileName.
                    createXML(Path.Combine(strFolder, txtXMLFileName.Text));
                }
            }
        }

        /// <summary>
        /// Builds a document from lstImageElements and writes it to the given path, which the
        /// parameter supplies in place of the field of the same name.
        /// </summary>
        void createXML(string strXMLFileName)
        {
            //create a new xml file
            XmlDocument xmlDoc = new XmlDocument();
            // While the document is still empty, DocumentElement is null, so InsertBefore adds the
            // declaration as the first child and dataset is appended after it.
            XmlDeclaration xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "ISO-8859-1", null);

            // get a reference to the document element
            XmlElement root = xmlDoc.DocumentElement;

            // insert the xml declaration node before the document element
            xmlDoc.InsertBefore(xmlDeclaration, root);

           
            // create the document element
            XmlElement element = xmlDoc.CreateElement(string.Empty, "dataset", string.Empty);
            xmlDoc.AppendChild(element);

            //create images node           
            XmlElement imagesNode = xmlDoc.CreateElement(string.Empty, "images", string.Empty);
            element.AppendChild(imagesNode);            


            // create new image node
            foreach(ImageElement ie in lstImageElements)
            {
                XmlElement imageNode = xmlDoc.CreateElement(string.Empty, "image", string.Empty);
                XmlAttribute imageAttribute = xmlDoc.CreateAttribute("file");
                imageAttribute.Value = ie.ImageName;
                imageNode.Attributes.Append(imageAttribute);
                imagesNode.AppendChild(imageNode);

                // Each box is written as top, left, width and height attributes; btnLoadXML_Click
                // reads them back by name, so this order does not matter.
                foreach(Rect r in ie.RectangleList)
                {
                    
                    XmlNode boxNode = xmlDoc.CreateElement("box");
                    XmlAttribute topBoxAttribute = xmlDoc.CreateAttribute("top");
                    topBoxAttribute.Value = r.Y.ToString();
                    boxNode.Attributes.Append(topBoxAttribute);

                    XmlAttribute leftBoxAttribute = xmlDoc.CreateAttribute("left");
                    leftBoxAttribute.Value = r.X.ToString();
                    boxNode.Attributes.Append(leftBoxAttribute);

                    XmlAttribute widthBoxAttribute = xmlDoc.CreateAttribute("width");
                    widthBoxAttribute.Value = r.Width.ToString();
                    boxNode.Attributes.Append(widthBoxAttribute);

                    XmlAttribute heightBoxAttribute = xmlDoc.CreateAttribute("height");
                    heightBoxAttribute.Value = r.Height.ToString();
                    boxNode.Attributes.Append(heightBoxAttribute);

                    imageNode.AppendChild(boxNode);
                }
            }

            // Save replaces any file already at that path.
            xmlDoc.Save(strXMLFileName);
        }

        private void picImage_Click(object sender, EventArgs e)
        {

        }

        private void picImage_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag starts only when an image is shown and one is chosen in the list; otherwise
            // IsSelecting stays false and move and up events do nothing.
            if((picImage.Image!=null)&&(fileIndex!=-1))
            {
                IsSelecting = true;
                selectedRect = new Rect();
                selectedRect.X = e.X;
                selectedRect.Y = e.Y;
                startPoint = e.Location;
            }
            
        }

        private void picImage_MouseMove(object sender, MouseEventArgs e)
        {
            // Each move rebuilds the preview from OriginalImage, so only the current rectangle is
            // shown, not a trail of earlier ones.
            if (!IsSelecting) return;

            if(chkAspectRatio.Checked)
            {
                // Sizes and corner are measured from where the drag started, so a drag up or
                // left still gives positive sizes.
                selectedRect.Width = Math.Abs(startPoint.X - e.X);
                selectedRect.X = Math.Min(startPoint.X, e.X);
                selectedRect.Height = Math.Abs(startPoint.Y - e.Y);
                selectedRect.Y = Math.Min(startPoint.Y, e.Y);
                // With the lock on, the vertical drag is replaced: height is width times the
                // ratio, so a width of 40 at ratio 1.5 gives a height of 60, while Y still comes
                // from the drag.
                selectedRect.Height = (int)(selectedRect.Width * (float)updAspectRatio.Value);

            }else
            {
                selectedRect.Width = Math.Abs(startPoint.X - e.X);
                selectedRect.X = Math.Min(startPoint.X, e.X);
                selectedRect.Height = Math.Abs(startPoint.Y - e.Y);
                selectedRect.Y = Math.Min(startPoint.Y, e.Y);
            }
            

            Bitmap bmapImage = new Bitmap(OriginalImage);
            using (Graphics grp = Graphics.FromImage(bmapImage))
            {
                grp.DrawRectangle(Pens.Red, selectedRect.X, selectedRect.Y, selectedRect.Width,
                    selectedRect.Height);
            }
            picImage.Image = bmapImage;

            // Every move makes a new full-size bitmap, and a collection is forced after each one.
            GC.Collect();
            
        }

        private void picImage_MouseUp(object sender, MouseEventArgs e)
        {
            if (!IsSelecting) return;

            IsSelecting = false;
            picImage.Image = OriginalImage;

            // Calculate actual selection rectangle
            int width = selectedRect.Width;
            int height = selectedRect.Height;
            // A click with no drag, or a drag along one axis only, gives a zero size and adds no
            // box.
            if (width < 1 || height < 1) return;

            Bitmap bmapImage = new Bitmap(width, height);
            using (Graphics grp = Graphics.FromImage(bmapImage))
            {
                Rectangle destRect = new Rectangle(selectedRect.X, selectedRect.Y, width, height);
                Rectangle srcRect = new Rectangle(0, 0, width, height);
                grp.DrawImage(OriginalImage, srcRect, destRect, GraphicsUnit.Pixel);
            }
            bmapImage.Dispose();

            //Update image element info
            ImageElement ie = lstImageElements[fileIndex];
            // The box goes into the chosen image's list, so it is saved with that image and drawn
            // by picImage_Paint.
            ie.RectangleList.Add(selectedRect);
            var rectCount = ie.RectangleList.Count-1;
            picImage.Image = OriginalImage;



            // The new box's index is its position in the list; index 0 means the list held only
            // the "No box" placeholder, which is cleared first.
            if(rectCount==0)
            {
                lstContent.Items.Clear();
            }

            var strDetail = "Rect " + rectCount.ToString() + ":";
            lstContent.Items.Add(strDetail);
            strDetail = "Left = " + selectedRect.X;
            lstContent.Items.Add(strDetail);
            strDetail = "Top = " + selectedRect.Y;
            lstContent.Items.Add(strDetail);
            strDetail = "Width = " + selectedRect.Width;
            lstContent.Items.Add(strDetail);
            strDetail = "Height = " + selectedRect.Height;
            lstContent.Items.Add(strDetail);
            strDetail = "--------------";
            lstContent.Items.Add(strDetail);


        }

        private void lstContent_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strContent = (string)lstContent.SelectedItem;
            if (strContent == null) return;
            // Rect headers look like "Rect 3:"; the space is at 4 and the colon at 6, so the
            // length is 1 and the number read is 3.
            string strRect = strContent.Substring(0, 4);
            if (strRect=="Rect")
            {
                int blankIndex = strContent.IndexOf(' ');
                int colIndex = strContent.IndexOf(':');
                int length = colIndex - blankIndex - 1;
                rectIndex = Convert.ToInt32(strContent.Substring(blankIndex + 1, length));
                picImage.Refresh();
            }else
            {
                // A click on a detail line moves the selection up one line, which raises this
                // event again until a Rect header is reached. On the "No box" line it moves to -1,
                // the selection becomes null, and the handler returns.
                lstContent.SelectedIndex--;
            }
        }

        private void picImage_Paint(object sender, PaintEventArgs e)
        {
            if((fileIndex>=0)&&(picImage.Image!=null))
            {
                ImageElement ie = lstImageElements[fileIndex];
                if (ie.RectangleList.Count == 0)
                {
                    
                }
                else
                {
                    // Every box of the chosen image is drawn in green on each repaint, over the
                    // image the control shows.
                    foreach (Rect r in ie.RectangleList)
                    {
                        Pen pen = new Pen(Color.Green);
                        pen.Width = 3;
                        e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                        pen.Dispose();
                    }
                    // The selected box is drawn again in blue after the green pass, so it appears
                    // on top.
                    if(rectIndex>=0)
                    {
                        Pen blue = new Pen(Color.Blue);
                        blue.Width = 3;
                        e.Graphics.DrawRectangle(blue,ie.RectangleList[rectIndex].X, ie.RectangleList[rectIndex].Y, ie.RectangleList[rectIndex].Width, ie.RectangleList[rectIndex].Height);
                        blue.Dispose();
                    }
                }
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        private void btnRemoveBox_Click(object sender, EventArgs e)
        {
            if ((fileIndex >= 0) && (picImage.Image != null))
            {
                ImageElement ie = lstImageElements[fileIndex];
                if (ie.RectangleList.Count == 0)
                {

                }
                else
                {
                    if (rectIndex >= 0)
                    {
                        // Removing a box shifts the later boxes down by one, so the list is
                        // rebuilt and renumbered from 0 and the highlight is cleared.
                        ie.RectangleList.RemoveAt(rectIndex);
                        lstContent.Items.Clear();
                        lstContent.SelectedIndex = -1;
                        rectIndex = -1;
                        picImage.Refresh();
                        var index = 0;
                        if(ie.RectangleList.Count==0)
                        {
                            lstContent.Items.Add("No box");
                        }else
                        {
                            foreach (Rect r in ie.RectangleList)
                            {
                                var strDetail = "Rect " + index.ToString() + ":";
                                lstContent.Items.Add(strDetail);
                                strDetail = "Left = " + r.X;
                                lstContent.Items.Add(strDetail);
                                strDetail = "Top = " + r.Y;
                                lstContent.Items.Add(strDetail);
                                strDetail = "Width = " + r.Width;
                                lstContent.Items.Add(strDetail);
                                strDetail = "Height = " + r.Height;
                                lstContent.Items.Add(strDetail);
                                strDetail = "--------------";
                                lstContent.Items.Add(strDetail);
                                index++;
                            }
                        }
                        
                    }
                }
            }
        }

        private void btnRemoveImage_Click(object sender, EventArgs e)
        {
            if ((fileIndex >= 0) && (picImage.Image != null))
            {
                int removeIndex = fileIndex;
                // Moving the selection to the image above reloads it through
                // lstFiles_SelectedIndexChanged. Removing the first image sets -1, so that handler
                // shows its message instead.
                lstFiles.SelectedIndex = fileIndex - 1;
                lstFiles.Items.RemoveAt(removeIndex);
                // Both lists lose the same position, which keeps their indexes matched for the
                // images that remain.
                lstImageElements.RemoveAt(removeIndex);
            }
        }

        private void chkAspectRatio_CheckedChanged(object sender, EventArgs e)
        {
            // The ratio box can only be changed while the lock is on.
            if(chkAspectRatio.Checked)
            {
                updAspectRatio.Enabled = true;
            }else
            {
                updAspectRatio.Enabled = false;
            }
        }

        private void updAspectRatio_ValueChanged(object sender, EventArgs e)
        {
            // The box starts at 1.0 and steps by 1 within 0.1 to 10. After a step down from 1.0
            // stops at 0.1, the next step below 1 goes to 0.95 with steps of 0.05, and the next
            // step above 1 goes to 1.25 with steps of 0.25.
            if (updAspectRatio.Value < 1&&prevUpDown==0.1M)
            {
                updAspectRatio.Value = 0.95M;
                updAspectRatio.Increment = 0.05M;
            } else if(updAspectRatio.Value > 1 && prevUpDown == 0.1M)
            {
                updAspectRatio.Value = 1.25M;
                updAspectRatio.Increment = 0.25M;
            }
            
            // Setting Value above raises this event again before this line runs; both runs end by
            // storing the value that was set.
            prevUpDown = updAspectRatio.Value;
        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {
            prevUpDown = 1;
        }
    }

    /// <summary>
    /// A box in image pixels: X and Y are the top-left corner, and Width and Height are never
    /// negative when made by dragging.
    /// </summary>
    class Rect
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

    }

    class ImageElement
    {
        public string ImageName { get; set; }
        public string ImageFullPath { get; set; }
        public List<Rect> RectangleList { get; set; }

        /// <summary>
        /// Placeholder names and an empty box list mean that RectangleList is never null, even for
        /// an image that has no boxes.
        /// </summary>
        public ImageElement()
        {
            ImageName = "N/A";
            ImageFullPath = "N/A";
            RectangleList = new List<Rect>();
        }
    }
}
