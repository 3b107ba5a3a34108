/*
 * Holds the form's picture state and start-up. CurrentUsedBitmap reads and writes slot 0 of
 * _images, which every edit, save and print path works on. Picture hands a path list to
 * LoadImages, and the constructor builds the controls, runs Init, then labels menus and tooltips
 * in the configured culture.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

    public partial class PictureForm : Form
    {
        /// <summary>
        /// The image wich is used
        /// </summary>
        private Bitmap CurrentUsedBitmap
        {
            // Returns null both when no list exists yet and when the list is empty, so one null
            // test on CurrentUsedBitmap covers every unloaded state.
            get
            {
                if (_images != null)
                {
                    if (_images.Count > 0)
                    {
                        return _images[0];
                    }
                    return null;
                }
                return null;
            }
            set
            {
                // A missing or empty list first gets a 10x10 placeholder so that index 0 exists.
                // The value then overwrites it, so assigning null leaves a one-entry list holding
                // null.
                if (_images == null || _images.Count==0)
                {
                    _images = new List<Bitmap>();
                    _images.Add(new Bitmap(10,10));
                }
                if (_images[0] == null)
                {
                    _images[0] = new Bitmap(10, 10);
                }
               
                _images[0] = value;
            }
        }

        private int _pagecounter=1;
        private readonly double Zoom = 1;
        private Color hslPickerColor = Color.Aqua;

        ///************************************************************************
        // Loads a picture into the panel and sets the panel's size to the picture's
        // default size.
        //********************************************************************** /
        /// <summary>
        /// Inital Imagepath
        /// </summary>
        /// <param name="imageList"></param>
        public void Picture(List<string> imageList)
        {
            _files = imageList;
            LoadImages();
        }
          
        
        public PictureForm()
        {
            Application.EnableVisualStyles();
            InitializeComponent();
            
            //Menu languate 
            //
            Init();
            
            // Must follow InitializeComponent, because it writes text into the controls created
            // there.
            AppLanguage();
        }

        /// <summary>
        /// Applies the configured culture
        /// </summary>
        private void AppLanguage()
        {
            AppLanguage(Belderen.Imaging.Config.Globalization.Culture.Name);
        }
       
    }
