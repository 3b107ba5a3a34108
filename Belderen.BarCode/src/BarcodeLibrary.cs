/*
 * Wraps many barcode symbologies behind one stateful object that turns a string into a bitmap,
 * finds barcodes in a bitmap and draws readable labels under them. Every Encode overload sets some
 * of the raw data, colours, size or type and then funnels into Encode(licence). Linear and postal
 * types get a bar pattern from a per-symbology IBarcode, and GenerateImage paints it, while Aztec,
 * Data Matrix, PDF417 and QR build their own image. Detection converts the bitmap to 1 bit per
 * pixel and passes it to a scanner or ZXing for each type. The instance keeps the raw data,
 * pattern, last image and an encoded flag, so EncodedImage and GenerateLabels work only after an
 * Encode, and changing RawData or LabelValue clears that flag again.
 */
using System;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Belderen.BarCode.Code128AB;

namespace Belderen.BarCode
{
    /// <summary>
    /// Class for barcode encoding and decoding.
    /// </summary>
    public class BarcodeLibrary
    {
        /// <summary>
        /// Groups the strings found for one barcode type; the all-types DetectBarcode adds one of
        /// these per type it tries, even when nothing was found.
        /// </summary>
        public class DetectedBarcodes
        {
            public List<string> Barcodes;
            /// <summary>
            /// The type that was searched for; types that share a scanner can list the same strings
            /// under several entries.
            /// </summary>
            public TYPE BarcodeType;
        }

        /// <summary>
        /// Symbology read by Encode, GenerateImage and GenerateLabels; it is set by the
        /// two-argument constructor, the EncodedType property or any Encode overload taking a TYPE.
        /// </summary>
        private TYPE _encodedType;
        private const string _product = "BarCodeClient";
        private const string _key = "XXXX-XXXXX-XXXX";
        /// <summary>
        /// Text to encode. The RawData setter trims it, but the constructors and the Encode
        /// overloads taking a string store it as given, so surrounding spaces reach the encoders in
        /// that case.
        /// </summary>
        private string _rawData = string.Empty;
        /// <summary>
        /// Text printed by the label methods; Encode overwrites it with the encoder's label value
        /// after each linear or postal encode.
        /// </summary>
        private string _labelValue = string.Empty;
        /// <summary>
        /// Pattern from the last encode, one character per module: for linear types '1' is a bar
        /// and '0' a space, for ONECODE the letters A, D, F and T choose the bar shape.
        /// GenerateImage refuses to draw while it is empty.
        /// </summary>
        private string _encodedValue = string.Empty;
        /// <summary>
        /// Reset to "N/A" at the start of every Encode call.
        /// </summary>
        private string _countryAssigningManufacturerCode = "N/A";

        /// <summary>
        /// Last image produced. It stays set after the encoded flag is cleared; EncodedImage hides
        /// it then, but SaveImage still writes it.
        /// </summary>
        private Image _encodedImage = null;
        /// <summary>
        /// Default black bars on white; GenerateImage and the label methods read these unless a
        /// colour overload of Encode replaces them first.
        /// </summary>
        private Color _foreColor = Color.Black;
        private Color _backColor = Color.White;
        /// <summary>
        /// True once an encode has produced an image. The RawData and LabelValue setters clear it,
        /// and EncodedImage and both GenerateLabels overloads check it.
        /// </summary>
        private bool _encoded = false;
        /// <summary>
        /// Settings template for PDF417, set by Pdf417Settings or created by the first PDF417
        /// encode; later encodes build a fresh Pdf417 from the current data and copy its options
        /// from here.
        /// </summary>
        private Pdf417 _pdf417;
        /// <summary>
        /// Settings template for Data Matrix, set by DataMatrixSettings or created by the first
        /// DATAMATRIX encode; it also feeds BarCodeDataMatrixCode, BarCodeDataMatrixCols and
        /// BarCodeDataMatrixRows.
        /// </summary>
        private DataMatrix.DataMatrixEncoder _datamatrix;
        /// <summary>
        /// Current QR object: set by QRSettings or the first QR encode, and replaced by a new
        /// object on each later QR encode, so it always describes the latest QR symbol.
        /// </summary>
        private QR.QRcode _qr;
        /// <summary>
        /// Requested bitmap size in pixels for the self-drawn types. Both are cast to int, so any
        /// value below 1 counts as unset, and both must be at least 1 before the requested size
        /// replaces the size derived from the pattern length.
        /// </summary>
        private decimal _width;
        private decimal _height;
        private bool _generateChecksum;
        /// <summary>
        /// Resolution written into labelled images by GenerateLabels(Image, ...); it changes only
        /// the DPI metadata, not the pixel count.
        /// </summary>
        private int _dpi = 96;

        /// <summary>
        /// Settings for the encoding class
        /// </summary>
        public BarcodeLibrary()
        {

        }

        /// <summary>
        /// Constructor for encoding
        /// </summary>
        /// <param name="data">data for encoding</param>
        public BarcodeLibrary(string data)
        {
            // Stored as given; the trimming done by the RawData setter does not apply here.
            _rawData = data;
        }

        /// <summary>
        /// Constructor for encoding
        /// </summary>
        /// <param name="data">data for encoding</param>
        /// <param name="iType">type of encoding</param>
        public BarcodeLibrary(string data, TYPE iType)
        {
            _rawData = data;
            _encodedType = iType;
        }

        /// <summary>
        /// Builds a new list on every read from the Code 128 values that Code128Rendering.Codes
        /// returns for the current raw data; it does not depend on Encode having run.
        /// </summary>
        public List<int> BarCode128Result {
            get {
                var result = new List<int>();
                foreach (var c in Code128Rendering.Codes(_rawData)) {
                    result.Add(c);
                }
                return result;
            }
        }

        /// <summary>
        /// Empty until a Data Matrix encoder exists, through DataMatrixSettings or the first
        /// DATAMATRIX encode. The pattern is computed again from the current raw data on each read,
        /// not taken from the last image.
        /// </summary>
        public List<char> BarCodeDataMatrixCode {
            get {
                var result = new List<char>();
                if (_datamatrix != null) {
                    foreach (var c in _datamatrix.BitpatternDatamatrix(_rawData)) {
                        result.Add(c);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns 0 while no Data Matrix encoder is attached, the same as BarCodeDataMatrixRows,
        /// so callers can tell an absent symbol from a real size.
        /// </summary>
        public int BarCodeDataMatrixCols {
            get {
                return _datamatrix != null ? _datamatrix.SymbolCols : 0;
            }
        }

        public int BarCodeDataMatrixRows {
            get {
                return _datamatrix != null ? _datamatrix.SymbolRows : 0;
            }
        }

        /// <summary>
        /// With no QR object yet it returns a 1×1 matrix holding one false cell instead of null, so
        /// callers indexing [0][0] do not fail.
        /// </summary>
        public bool[][] BarcodeQRMatrix {
            get {
                return  _qr != null ? _qr.Matrix : new bool[][] { new bool[] { false } };
            }
        }

        /// <summary>
        /// 0 means no QR object has been created or attached yet.
        /// </summary>
        public int BarcodeQRScale {
            get {
                return _qr != null ? _qr.QRCodeScale : 0;
            }
        }

        /// <summary>
        /// Gets/sets the width of the barcode image
        /// </summary>
        public decimal Width {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        /// <summary>
        /// Gets/sets the height of the barcode image
        /// </summary>
        public decimal Height {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        /// <summary>
        /// Gets/sets the dots per inch of the barcode image
        /// </summary>
        public int Dpi {
            get
            {
                return _dpi;
            }
            set
            {
                _dpi = value;
            }
        }

        /// <summary>
        /// Gets or Sets the raw data which will be encoded
        /// </summary>
        public string RawData {
            get
            {
                return _rawData;
            }
            set
            {
                // Trim throws on null, so a null value is not accepted here. Clearing the flag
                // makes EncodedImage return null and GenerateLabels throw until the next Encode.
                _rawData = value.Trim();
                _encoded =  false;
            }
        }

        /// <summary>
        /// Gets/Sets the label value which will be displayed underneath the barcode
        /// </summary>
        public string LabelValue {
            get
            {
                return _labelValue;
            }
            set
            {
                // Encode assigns this property after building the pattern, which clears the flag;
                // GenerateImage sets it back once the image is drawn.
                _labelValue = value.Trim();
                _encoded = false;
            }
        }

        /// <summary>
        /// Gets the encoded value for the barcode
        /// </summary>
        public string EncodedValue {
            get
            {
                return _encodedValue;
            }
        }

        /// <summary>
        /// Gets/Sets the true/flase value of whether or not a checksum is necessary. Valid for encoding Code 39 only.
        /// </summary>
        public bool GenerateChecksum {
            get
            {
                return _generateChecksum;
            }
            set
            {
                _generateChecksum = value;
            }
        }

        /// <summary>
        /// Gets the country assigning manufacturer code assigned to the UPC-A barcode
        /// </summary>
        public string CountryAssigningManufacturerCode {
            get
            {
                return _countryAssigningManufacturerCode;
            }
        }

        /// <summary>
        /// Gets/Sets the barcode type for encoding
        /// </summary>
        public TYPE EncodedType {
            get
            {
                return _encodedType;
            }
            set
            {
                _encodedType = value;
            }
        }
        /// <summary>
        /// Gets the encoded image for the data
        /// </summary>
        public Image EncodedImage {
            get
            {
                // Returns null between a data or label change and the next encode, even though
                // _encodedImage still holds the earlier bitmap.
                if(_encoded)
                    return _encodedImage;
                return null;
            }
        }

        /// <summary>
        /// Gets/Sets the color of the bars
        /// </summary>
        public Color ForeColor {
            get
            {
                return _foreColor;
            }
            set
            {
                _foreColor = value;
            }
        }

        /// <summary>
        /// Gets/Sets the background color of the barcode
        /// </summary>
        public Color BackColor {
            get
            {
                return _backColor;
            }
            set
            {
                _backColor = value;
            }
        }

        /// <summary>
        /// Given a bitmap, this method will detect barcodes of the given type.
        /// </summary>
        /// <param name="bartype">The type of barcode to detect with this bitmap.</param>
        /// <param name="bitmap">The bitmap to be analyzed.</param>
        /// <returns>A list of string values of barcodes found in the bitmap given</returns>
        public List<string> DetectBarcode(TYPE bartype, System.Drawing.Bitmap bitmap, string licence)
        {
            // The scanners here expect 1-bit images, so any other pixel format is converted first
            // and the local variable is rebound to the converted bitmap.
            if (!(bitmap.PixelFormat == PixelFormat.Format1bppIndexed))
                bitmap = Imaging.BppUtil.BitmapTo1BppSlow(bitmap);
            // Types without a case below, for example Codabar or UPCA, fall through the switch and
            // return this empty list.
            List<string> returnString = new List<string>();
            // The same ArrayList goes to both scan passes of a 1D type; the loop after the second
            // pass skips strings already in the result.
            ArrayList valueArray = new ArrayList();
            switch (bartype)
            {
                case TYPE.AZTEC:
                    // A ZXing failure is logged at debug level and leaves the list empty, so the
                    // caller sees the same result as when no barcode is found.
                    try {
                        var results = new ZXingBarCode().DetectBarcodes(bitmap, ZXing.BarcodeFormat.AZTEC);
                        returnString.AddRange(results.Select(detectBarCodeData => detectBarCodeData.Text));
                    } catch (Exception e) {
                        Logging.Log.Debug(e, "AZTEC");
                    }
                    break;
                case TYPE.CODE39:
                case TYPE.FrenchPostal39AR:
                    // The fast reader scans the whole height first. If it returns text under 4
                    // characters, or text with a '.' after the first position, the case exits at
                    // once with an empty list and skips the page scan; "XYZ" and "AB.C" both end
                    // here, while ".ABC" passes. Text that passes is added, and the page scan
                    // still runs afterwards.
                    string str = Code39Detect.ReadCode39(bitmap, 0, bitmap.Height);
                    if (!String.IsNullOrEmpty(str))
                    {
                        if(str.LastIndexOf(".") <= 0 && !(str.Length < 4))
                            returnString.Add(str); 
                        else
                            break;
                    }
                    ArrayList code39Values = new ArrayList();
                    // The page scan runs vertically with 75 as its threshold argument; every value
                    // it returns is appended, even one that repeats the fast reader's result.
                    BarcodeImaging.ScanPage(ref code39Values, bitmap, 75, BarcodeImaging.ScanDirection.Vertical, BarcodeImaging.BarcodeType.Code39);
                    foreach (string code39Value in code39Values)
                        returnString.Add(code39Value);
                    break;
                case TYPE.CODE128:
                case TYPE.FedEx:
                case TYPE.SwissPostParcel:
                    // Horizontal pass first, then vertical. Duplicates within the first pass are
                    // kept; only the second pass is checked against what has already been
                    // collected.
                    BarcodeImaging.ScanPage(ref valueArray, bitmap, 50, BarcodeImaging.ScanDirection.Horizontal, BarcodeImaging.BarcodeType.Code128);
                    foreach (object o in valueArray)
                        returnString.Add(o.ToString());
                    BarcodeImaging.ScanPage(ref valueArray, bitmap, 50, BarcodeImaging.ScanDirection.Vertical, BarcodeImaging.BarcodeType.Code128);
                    foreach (object o in valueArray)
                        if (!returnString.Contains(o.ToString()))
                            returnString.Add(o.ToString());
                    break;
                case TYPE.DATAMATRIX:
                    // The native decoder gets a copy of the bitmap, a second argument of 1 and a
                    // three-second time limit; ZXing is tried only when the native decoder returns
                    // no text at all.
                    var text = new DataMatrix.DataMatrixDecoder().DecodeImage(new Bitmap(bitmap), 1, new TimeSpan(0, 0, 3));
                    returnString.AddRange(text);
                    if (text.Count == 0)
                    {
                        var barcodes = new ZXingBarCode().DetectBarcodes(bitmap, ZXing.BarcodeFormat.DATA_MATRIX);
                        returnString.AddRange(barcodes.Select(detectBarCodeData => detectBarCodeData.Text));
                    }
                    break;
                case TYPE.EAN2:
                case TYPE.EAN5:
                case TYPE.EAN8:
                case TYPE.EAN13:
                case TYPE.EAN99:
                    // Same two-pass scan as Code 128. All five EAN variants share one scanner
                    // type, so each of them reports the same strings.
                    BarcodeImaging.ScanPage(ref valueArray, bitmap, 50, BarcodeImaging.ScanDirection.Horizontal, BarcodeImaging.BarcodeType.EAN);
                    foreach (object o in valueArray)
                        returnString.Add(o.ToString());
                    BarcodeImaging.ScanPage(ref valueArray, bitmap, 50, BarcodeImaging.ScanDirection.Vertical, BarcodeImaging.BarcodeType.EAN);
                    foreach (object o in valueArray)
                        if (!returnString.Contains(o.ToString()))
                            returnString.Add(o.ToString());
                    break;
                case TYPE.PDF417:
                    // Unlike the Aztec and QR cases, exceptions from ZXing are not caught here, so
                    // they reach the caller.
                    returnString.AddRange(new ZXingBarCode().DetectBarcodes(bitmap, ZXing.BarcodeFormat.PDF_417).Select(detectBarCodeData => detectBarCodeData.Text));
                    break;
                case TYPE.Interleaved2of5:
                    // The reader's list replaces the result object itself instead of being
                    // appended to it.
                    returnString = Code2of5Detect.ReadCode25Interleaved(bitmap);
                    break;
                case TYPE.QR:
                    try {
                        // The decoder returns one string, so at most one QR code is reported per
                        // call; a failure is logged and yields an empty list.
                        QRCode.Codec.QRCodeDecoder qrCodeDecoder = new QRCode.Codec.QRCodeDecoder();
                        returnString.Add(qrCodeDecoder.decode(new QRCode.Codec.Data.QRCodeBitmapImage(bitmap)));
                    } catch (Exception e) {
                        Logging.Log.Debug(e, "QRCodeDecoder");
                    }
                    break;
            }

            return returnString;
        }

        /// <summary>
        /// Given a bitmap, this method will detect all barcode types and return all barcodes found, in an organized manner
        /// </summary>
        /// <param name="bitmap">The bitmap to be analyzed.</param>
        /// <returns>A custom data structure with information about the image's barcodes</returns>
        public List<DetectedBarcodes> DetectBarcode(System.Drawing.Bitmap bitmap, string licence)
        {
            // Converting once here means each nested DetectBarcode call finds a 1-bit bitmap and
            // skips its own conversion.
            if (!(bitmap.PixelFormat == PixelFormat.Format1bppIndexed))
                bitmap = Imaging.BppUtil.BitmapTo1BppSlow(bitmap);
            var allDetectedBarcodes = new List<DetectedBarcodes>();
            // One ZXing helper serves the PDF417 and Aztec passes below. They call it directly so
            // they can keep only results whose reported format matches.
            var zxing = new ZXingBarCode();

            // Each type gets its own entry in this fixed order, whether or not anything is found.
            // Types that the single-type overload has no case for return empty lists, and types
            // that share a scanner, such as the EAN ones, report the same strings under each name.
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.BOOKLAND, bitmap, licence), BarcodeType = TYPE.BOOKLAND });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.Codabar, bitmap, licence), BarcodeType = TYPE.Codabar });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.CODE11, bitmap, licence), BarcodeType = TYPE.CODE11 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.CODE128, bitmap, licence), BarcodeType = TYPE.CODE128 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.CODE39, bitmap, licence), BarcodeType = TYPE.CODE39 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.CODE93, bitmap, licence), BarcodeType = TYPE.CODE93 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.CODE93EXT, bitmap, licence), BarcodeType = TYPE.CODE93EXT });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.DATAMATRIX, bitmap, licence), BarcodeType = TYPE.DATAMATRIX });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.EAN2, bitmap, licence), BarcodeType = TYPE.EAN2 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.EAN5, bitmap, licence), BarcodeType = TYPE.EAN5 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.EAN8, bitmap, licence), BarcodeType = TYPE.EAN8 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.EAN13, bitmap, licence), BarcodeType = TYPE.EAN13 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.EAN14, bitmap, licence), BarcodeType = TYPE.EAN14 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.EAN99, bitmap, licence), BarcodeType = TYPE.EAN99 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.Industrial2of5, bitmap, licence), BarcodeType = TYPE.Industrial2of5 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.Interleaved2of5, bitmap, licence), BarcodeType = TYPE.Interleaved2of5 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.ISBN, bitmap, licence), BarcodeType = TYPE.ISBN });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.ITF14, bitmap, licence), BarcodeType = TYPE.ITF14 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.JAN13, bitmap, licence), BarcodeType = TYPE.JAN13 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.LOGMARS, bitmap, licence), BarcodeType = TYPE.LOGMARS });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.Modified_Plessey, bitmap, licence), BarcodeType = TYPE.Modified_Plessey });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.MSI_2Mod10, bitmap, licence), BarcodeType = TYPE.MSI_2Mod10 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.MSI_Mod10, bitmap, licence), BarcodeType = TYPE.MSI_Mod10 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.MSI_Mod11, bitmap, licence), BarcodeType = TYPE.MSI_Mod11 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.MSI_Mod11_Mod10, bitmap, licence), BarcodeType = TYPE.MSI_Mod11_Mod10 });

            // PDF417 runs directly through ZXing and is filtered on the format string "PDF_417",
            // so results reported under any other format are dropped.
            var pdf417BarcodesDetected = new DetectedBarcodes();
            pdf417BarcodesDetected.Barcodes = new List<string>();
            foreach (var detectBarCodeData in zxing.DetectBarcodes(bitmap, ZXing.BarcodeFormat.PDF_417)) {
                if (detectBarCodeData.BarcodeFormat == "PDF_417")
                    pdf417BarcodesDetected.Barcodes.Add(detectBarCodeData.Text);
            }
            pdf417BarcodesDetected.BarcodeType = TYPE.PDF417;
            allDetectedBarcodes.Add(pdf417BarcodesDetected);

            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.PostNet, bitmap, licence), BarcodeType = TYPE.PostNet });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.QR, bitmap, licence), BarcodeType = TYPE.QR });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.Standard2of5, bitmap, licence), BarcodeType = TYPE.Standard2of5 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.UCC12, bitmap, licence), BarcodeType = TYPE.UCC12 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.UCC13, bitmap, licence), BarcodeType = TYPE.UCC13 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.UPC_SUPPLEMENTAL_2DIGIT, bitmap, licence), BarcodeType = TYPE.UPC_SUPPLEMENTAL_2DIGIT });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.UPC_SUPPLEMENTAL_5DIGIT, bitmap, licence), BarcodeType = TYPE.UPC_SUPPLEMENTAL_5DIGIT });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.UPCA, bitmap, licence), BarcodeType = TYPE.UPCA });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.UPCE, bitmap, licence), BarcodeType = TYPE.UPCE });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.USD8, bitmap, licence), BarcodeType = TYPE.USD8 });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.Telepen, bitmap, licence), BarcodeType = TYPE.Telepen });

            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.PZN, bitmap, licence), BarcodeType = TYPE.PZN });
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.NUMLY, bitmap, licence), BarcodeType = TYPE.NUMLY});
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.OPC, bitmap, licence), BarcodeType = TYPE.OPC});
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.SSCC18, bitmap, licence), BarcodeType = TYPE.SSCC18});
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.DeutschePostIdentCode, bitmap, licence), BarcodeType = TYPE.DeutschePostIdentCode});
            allDetectedBarcodes.Add(new DetectedBarcodes { Barcodes = DetectBarcode(TYPE.DeutschePostLeitCode, bitmap, licence), BarcodeType = TYPE.DeutschePostLeitCode });
            
            // Aztec works the same way. Unlike the single-type AZTEC case, an exception here is
            // not caught and ends the whole call.
            var aztecBarcodesDetected = new DetectedBarcodes();
            aztecBarcodesDetected.Barcodes = new List<string>();
            foreach (var detectBarCodeData in zxing.DetectBarcodes(bitmap, ZXing.BarcodeFormat.AZTEC))
            {
                if (detectBarCodeData.BarcodeFormat == "AZTEC")
                    aztecBarcodesDetected.Barcodes.Add(detectBarCodeData.Text);
            }
            aztecBarcodesDetected.BarcodeType = TYPE.AZTEC;
            allDetectedBarcodes.Add(aztecBarcodesDetected);

            return allDetectedBarcodes;
        }

        /// <summary>
        /// Encode the data to a barcode image
        /// </summary>
        /// <param name="iType">the barcode type you wish to generate</param>
        /// <param name="stringToEncode">the data to be encoded</param>
        /// <returns>an image of the barcode</returns>
        public Image Encode(TYPE iType, string stringToEncode, double percent)
        {
            // Encodes at natural size, then scales the result by percent. _encodedImage keeps the
            // unscaled image, while the caller gets the scaled copy.
            return ResizeImage(Encode(iType, stringToEncode, string.Empty), percent);
        }

        /// <summary>
        /// Encode the data to a barcode image
        /// </summary>
        /// <param name="iType">the barcode type you wish to generate</param>
        /// <returns>an image of the barcode</returns>
        public Image Encode(TYPE iType, double percent, string licence)
        {
            // Encodes the current RawData, so it must be set beforehand, for example through the
            // constructor or the RawData property.
            return ResizeImage(Encode(iType, licence), percent);
        }

        /// <summary>
        /// Encode the data to a barcode image
        /// </summary>
        /// <param name="iType">the barcode type you wish to generate</param>
        /// <param name="stringToEncode">the data to be encoded</param>
        /// <returns>an image of the barcode</returns>
        public Image Encode(TYPE iType, string stringToEncode, int width, int height)
        {
            // Stretches to exactly width by height without keeping the aspect ratio; a
            // non-positive size makes the Bitmap constructor in ResizeImage throw.
            return ResizeImage(Encode(iType, stringToEncode, string.Empty), width, height);
        }

        /// <summary>
        /// Encode the data to a barcode image
        /// </summary>
        /// <param name="iType">the barcode type you wish to generate</param>
        /// <returns>an image of the barcode</returns>
        public Image Encode(TYPE iType, int width, int height, string licence)
        {
            return ResizeImage(Encode(iType, licence), width, height);
        }

        /// <summary>
        /// Encode the data to a barcode image
        /// </summary>
        /// <param name="iType">the barcode type you wish to generate</param>
        /// <param name="stringToEncode">the data to be encoded</param>
        /// <returns>an image of the barcode</returns>
        public Image Encode(TYPE iType, string stringToEncode, Color drawColor, Color backColor, double percent, string licence)
        {
            return ResizeImage(Encode(iType, stringToEncode, drawColor, backColor, licence), percent);
        }

        /// <summary>
        /// Generates at natural size and then stretches. Unlike the overload that takes Width and
        /// Height without data, the size never reaches GenerateImage.
        /// </summary>
        public Image Encode(TYPE iType, string stringToEncode, Color drawColor, Color backColor, int width, int height, string licence)
        {
            return ResizeImage(Encode(iType, stringToEncode, drawColor, backColor, licence), width, height);
        }

        /// <summary>
        /// Encode the data to a barcode image
        /// </summary>
        /// <param name="iType">the barcode type you wish to generate</param>
        /// <param name="StringToEncode">the data to be encoded</param>
        /// <returns>an image of the barcode</returns>
        public Image Encode(TYPE iType, string StringToEncode, Color drawColor, Color backColor, string licence)
        {
            // Assigned directly rather than through the RawData setter, so the value is not
            // trimmed and the encoded flag keeps its value until Encode sets it.
            _rawData = StringToEncode;
            return Encode(iType, drawColor, backColor, licence);
        }

        /// <summary>
        /// Encode the data to a barcode image.
        /// </summary>
        /// <param name="iType">The type for the barcode you wish to generate.</param>
        /// <param name="drawColor">The color for the bars .</param>
        /// <param name="backColor">The background color for the barcode.</param>
        /// <returns>An image of barcode.</returns>
        public Image Encode(TYPE iType, Color drawColor, Color backColor, string licence)
        {
            // The colours stay on the instance and apply to later encodes as well.
            BackColor = backColor;
            ForeColor = drawColor;
            return Encode(iType, licence);
        }

        /// <summary>
        /// Encode the data to a barcode image.
        /// </summary>
        /// <param name="iType">The type for the barcode you wish to generate.</param>
        /// <param name="drawColor">The color for the bars .</param>
        /// <param name="backColor">The background color for the barcode.</param>
        /// <returns>An image of barcode.</returns>
        public Image Encode(TYPE iType, Color drawColor, Color backColor, int width, int height, string licence)
        {
            BackColor = backColor;
            ForeColor = drawColor;
            // Width and Height stay on the instance, so later encodes of self-drawn types use this
            // size too. For those types the bars are drawn at this size instead of being stretched
            // afterwards.
            Width = width;
            Height = height;
            return Encode(iType, licence);
        }

        /// <summary>
        /// Encode the data to a barcode image
        /// </summary>
        /// <param name="iType">the barcode type you wish to generate</param>
        /// <param name="stringToEncode">the data to be encoded</param>
        /// <returns>an image of the barcode</returns>
        public Image Encode(TYPE iType, string stringToEncode, string licence)
        {
            _rawData = stringToEncode;
            return Encode(iType, licence);
        }

        /// <summary>
        /// Encode the data to a barcode image
        /// </summary>
        /// <param name="iType">the barcode type you wish to generate</param>
        /// <returns>an image of the barcode</returns>
        public Image Encode(TYPE iType, string licence)
        {
            _encodedType = iType;
            return Encode(licence);
        }

        /// <summary>
        /// Kept as a template: each PDF417 encode copies its options into a new Pdf417 built from
        /// the current data, and takes the colours from ForeColor and BackColor.
        /// </summary>
        public void Pdf417Settings(Pdf417 pdf417)
        {
            _pdf417 = pdf417;
        }

        /// <summary>
        /// Kept as a template: each Data Matrix encode copies margins, module size and resolution
        /// from it and takes the colours from this instance.
        /// </summary>
        public void DataMatrixSettings(DataMatrix.DataMatrixEncoder datamatrix)
        {
            _datamatrix = datamatrix;
        }

        /// <summary>
        /// Kept as a template: the next QR encode copies its colours, mode, error correction and
        /// scale into a new QRcode built from the current data.
        /// </summary>
        public void QRSettings(QR.QRcode qr)
        {
           _qr = qr;
        }

        /// <summary>
        /// Encodes the raw data to a barcode image
        /// </summary>
        public Image Encode(string licence)
        {
            // Blank or whitespace-only data is rejected. A null _rawData, which the constructors
            // allow, throws from Trim instead of showing this message.
            if (_rawData.Trim() == string.Empty)
                throw new Exception(Properties.Resources.EmptyInputData);

            if (EncodedType == TYPE.UNSPECIFIED)
                throw new Exception(Properties.Resources.MissingEncodingType);

            // Cleared first, so an encoder constructor that throws below leaves no pattern from
            // the previous call.
            _encodedValue = "";
            _countryAssigningManufacturerCode = "N/A";
            IBarcode iBarcode;

            switch (_encodedType)
            {
                case TYPE.AZTEC:
                    var zxing = new ZXingBarCode();
                    _encodedValue = _rawData;
                    _encoded = true;
                    // Unlike the self-drawn types, either dimension being positive selects the
                    // sized call. Both values are truncated to int, so a Height of 0.5 passes the
                    // test but is sent as 0.
                    if (Height > 0 || Width > 0)
                        return CheckLicence(zxing.GenerateBarCode(ZXing.BarcodeFormat.AZTEC, _rawData, (int)Height, (int)Width), licence);
                    else
                        return CheckLicence(zxing.GenerateBarCode(ZXing.BarcodeFormat.AZTEC, _rawData), licence);
                case TYPE.BOOKLAND:
                case TYPE.ISBN:
                    // Types that share an encoder class differ only in the TYPE kept for drawing
                    // and labelling afterwards.
                    iBarcode = new ISBN(_rawData);
                    break;
                case TYPE.Codabar:
                    iBarcode = new Codabar(_rawData);
                    break;
                case TYPE.CODE11:
                case TYPE.USD8:
                    iBarcode = new Code11(_rawData);
                    break;
                case TYPE.CODE39:
                case TYPE.LOGMARS:
                    // Only Code 39 and LOGMARS pass GenerateChecksum on to their encoder.
                    iBarcode = new Code39(_rawData, _generateChecksum);
                    break;
                case TYPE.CODE93:
                case TYPE.CODE93EXT:
                    iBarcode = new Code93(_rawData);
                    break;
                case TYPE.CODE128:
                    iBarcode = new Code128(_rawData);
                    break;
                case TYPE.DeutschePostLeitCode:
                    iBarcode = new DeutschePostLeitCode(_rawData);
                    break;
                case TYPE.DeutschePostIdentCode:
                    iBarcode = new DeutschePostIdentCode(_rawData);
                    break;
                case TYPE.DATAMATRIX:
                    // The first Data Matrix encode keeps its encoder as the template and draws it
                    // without applying this instance's colours. Each later one builds a new
                    // encoder from the current data and copies settings from that template.
                    if (_datamatrix == null)
                    {
                        _datamatrix = new DataMatrix.DataMatrixEncoder(_rawData);
                        _encodedValue = _datamatrix.EncodedValue;
                        _encoded = true;
                        // The Data Matrix, PDF417, Aztec and QR paths return from here without
                        // GenerateImage, so LabelValue is not updated for them.
                        return CheckLicence(_datamatrix.CreateCode(50f), licence);
                    }
                    else//user made
                    {
                        DataMatrix.DataMatrixEncoder dm = new DataMatrix.DataMatrixEncoder(_rawData);
                        dm.MarginX = _datamatrix.MarginX;
                        dm.MarginY = _datamatrix.MarginY;
                        dm.ModuleSize = _datamatrix.ModuleSize;
                        dm.Resolution = _datamatrix.Resolution;
                        dm.BackColor = BackColor;
                        dm.BarColor = ForeColor;
                        _encoded = true;
                        _encodedValue = dm.EncodedValue;
                        return CheckLicence(dm.CreateCode(dm.Resolution), licence);
                    }
                case TYPE.EAN2:
                    iBarcode = new EAN2(_rawData);
                    break;
                case TYPE.EAN5:
                    iBarcode = new EAN5(_rawData);
                    break;
                case TYPE.EAN8:
                    iBarcode = new EAN8(_rawData);
                    break;
                case TYPE.EAN13:
                case TYPE.UCC13:
                    iBarcode = new EAN13(_rawData);
                    break;
                case TYPE.EAN14:
                    iBarcode = new EAN14(_rawData);
                    break;
                case TYPE.EAN99:
                    iBarcode = new EAN99(_rawData);
                    break;
                case TYPE.EAN128:
                    iBarcode = new EAN128(_rawData);
                    break;
                case TYPE.FedEx:
                    iBarcode = new FedEx(_rawData);
                    break;
                case TYPE.FIM:
                    iBarcode = new FIM(_rawData);
                    break;
                case TYPE.FrenchPostal39AR:
                    iBarcode = new FrenchPostal39AR(_rawData);
                    break;
                case TYPE.Interleaved2of5:
                    iBarcode = new Interleaved2of5(_rawData);
                    break;
                case TYPE.Industrial2of5:
                case TYPE.Standard2of5:
                    iBarcode = new Standard2of5(_rawData);
                    break;
                case TYPE.ITF14:
                    iBarcode = new CodeITF14(_rawData);
                    break;
                case TYPE.JAN8:
                    iBarcode = new JAN8(_rawData);
                    break;
                case TYPE.JAN13:
                    iBarcode = new JAN13(_rawData);
                    break;
                case TYPE.MSI_Mod10:
                case TYPE.MSI_2Mod10:
                case TYPE.MSI_Mod11:
                case TYPE.MSI_Mod11_Mod10:
                case TYPE.Modified_Plessey:
                    // One class serves all five MSI and Plessey variants, so it receives the TYPE
                    // to tell them apart.
                    iBarcode = new MSI(_rawData, _encodedType);
                    break;
                case TYPE.NUMLY:
                    iBarcode = new Numly(_rawData);
                    break;
                case TYPE.OPC:
                    iBarcode = new Opc(_rawData);
                    break;
                case TYPE.ONECODE:
                    iBarcode = new OneCode(_rawData);
                    break;
                case TYPE.PDF417:
                    if (_pdf417 == null)
                    {
                        // First PDF417 encode: this object becomes the template and keeps its own
                        // default colours.
                        _pdf417 = new Pdf417(_rawData);
                        _encodedValue = _pdf417.EncodedValue;
                        _encoded = true;
                        return CheckLicence(_pdf417.GetImage(), licence);
                    }
                    else
                    {
                        // Later encodes copy every option from the template but take the colours
                        // from this instance, so changes to ForeColor and BackColor do apply.
                        Pdf417 pdf417 = new Pdf417(_rawData);
                        pdf417.Mode = _pdf417.Mode;
                        pdf417.Orientation = _pdf417.Orientation;
                        pdf417.Rows = _pdf417.Rows;
                        pdf417.Columns = _pdf417.Columns;
                        pdf417.ErrorCorrectionLevel = _pdf417.ErrorCorrectionLevel;
                        pdf417.NarrowBarWidth = _pdf417.NarrowBarWidth;
                        pdf417.Y2XRatio = _pdf417.Y2XRatio;
                        pdf417.BarcodeHeight = _pdf417.BarcodeHeight;
                        pdf417.BarcodeWidth = _pdf417.BarcodeWidth;
                        pdf417.HandleTilde = _pdf417.HandleTilde;
                        pdf417.TruncateSymbol = _pdf417.TruncateSymbol;
                        _encodedValue = pdf417.EncodedValue;
                        pdf417.BackColor = BackColor;
                        pdf417.BarColor = ForeColor;
                        _encoded = true;
                        return CheckLicence(pdf417.GetImage(), licence);
                    }
                case TYPE.PostNet:
                    iBarcode = new Postnet(_rawData);
                    break;
                case TYPE.PZN:
                    iBarcode = new Pzn(_rawData);
                    break;
          case TYPE.QR:
                    if (_qr == null)
                    {
                        // The first QR encode stores a QRcode set to alphanumeric mode, error
                        // correction level H and scale 4. Later calls encode the current data with
                        // that stored object's settings.
                        _qr = new QR.QRcode(_rawData);
                        _encodedValue = _qr.EncodedValue;
                        _qr.BackColor = BackColor;
                        _qr.BarColor = ForeColor;
                        _qr.QRCodeEncodeMode = QRCode.Codec.QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC;
                        _qr.QRCodeErrorCorrect = QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.H;
                        _qr.QRCodeScale = 4;
                        _encoded = true;
                        return CheckLicence(_qr.GetImage(), licence);
                    }
                    else
                    {
                        // The colours come from the previous QR object, not from ForeColor and
                        // BackColor. Colours changed after the first QR encode therefore reach QR
                        // images only when QRSettings supplies a new object.
                        _qr = new QR.QRcode(_rawData) { BackColor = _qr.BackColor, BarColor = _qr.BarColor, QRCodeEncodeMode = _qr.QRCodeEncodeMode, QRCodeErrorCorrect = _qr.QRCodeErrorCorrect, QRCodeScale = _qr.QRCodeScale };
                        _encodedValue = _qr.EncodedValue;
                        _encoded = true;
                        return CheckLicence(_qr.GetImage(), licence);
                    } 
                case TYPE.RoyalMail:
                    iBarcode = new Belderen.BarCode.RoyalMail.Generate.RoyalMailCode(_rawData);
                    break;
                case TYPE.Singapore4StatePostal:
                    iBarcode = new SingaporePost4State(_rawData);
                    break;
                case TYPE.SSCC18:
                    iBarcode = new SSCC18(_rawData);
                    break;
                case TYPE.SwissPostParcel:
                    iBarcode = new SwissPostParcel(_rawData);
                    break;
                case TYPE.Telepen:
                    iBarcode = new Belderen.BarCode.TelePen.Generate.Telepen(_rawData);
                    break;
                case TYPE.UPCA:
                case TYPE.UCC12:
                    iBarcode = new UPCA(_rawData);
                    break;
                case TYPE.UPCE:
                    iBarcode = new UPCE(_rawData);
                    break;
                case TYPE.UPC_SUPPLEMENTAL_2DIGIT:
                    iBarcode = new UPCSupplement2(_rawData);
                    break;
                case TYPE.UPC_SUPPLEMENTAL_5DIGIT:
                    iBarcode = new UPCSupplement5(_rawData);
                    break;
                // Any TYPE without a case here throws the same message as an unspecified type.
                default:
                    throw new Exception(Properties.Resources.MissingEncodingType);
            }
            // Only linear and postal types reach this point. The encoder's pattern and label are
            // copied, and assigning LabelValue trims it and clears the encoded flag until
            // GenerateImage sets it again.
            _encodedValue = iBarcode.EncodedValue;
            LabelValue = iBarcode.LabelValue;
            return GenerateImage(licence);
        }

        /// <summary>
        /// Generates an image from the encoded data
        /// </summary>
        private Bitmap GenerateImage(string licence)
        {
            return GenerateImage(ForeColor, BackColor, licence);
        }

        /// <summary>
        /// Generates an image from the encoded data
        /// </summary>
        private Bitmap GenerateImage(Color drawColor, Color backColor, string licence)
        {
            // Stops drawing when there is no pattern; Encode clears _encodedValue before every
            // run, so a failed encode cannot draw a stale one.
            if (_encodedValue == "") throw new Exception("The image must be encoded first.");
            Bitmap finalImage = null;
            int offset = 0;
            switch (_encodedType)
            {
                case TYPE.BOOKLAND:
                case TYPE.Codabar:
                case TYPE.CODE11:
                case TYPE.CODE39:
                case TYPE.CODE93:
                case TYPE.CODE93EXT:
                case TYPE.DeutschePostLeitCode:
                case TYPE.DeutschePostIdentCode:
                case TYPE.EAN2:
                case TYPE.EAN5:
                case TYPE.EAN8:
                case TYPE.EAN13:
                case TYPE.EAN99:
                case TYPE.FIM:
                case TYPE.FrenchPostal39AR:
                case TYPE.Interleaved2of5:
                case TYPE.Industrial2of5:
                case TYPE.ISBN:
                case TYPE.JAN8:
                case TYPE.JAN13:
                case TYPE.LOGMARS:
                case TYPE.MSI_Mod10:
                case TYPE.MSI_2Mod10:
                case TYPE.MSI_Mod11:
                case TYPE.MSI_Mod11_Mod10:
                case TYPE.Modified_Plessey:
                case TYPE.NUMLY:
                case TYPE.OPC:
                case TYPE.PZN:
                case TYPE.Standard2of5:
                case TYPE.Telepen:
                case TYPE.UPCA:
                case TYPE.UPCE:
                case TYPE.USD8:
                case TYPE.UCC12:
                case TYPE.UCC13:
                case TYPE.UPC_SUPPLEMENTAL_2DIGIT:
                case TYPE.UPC_SUPPLEMENTAL_5DIGIT:

                    // Each pattern character becomes a 2-px column, so the default bitmap is twice
                    // the pattern length wide and as tall as the length: a 95-character pattern
                    // gives 190 × 95. A custom size applies only when both Width and Height are at
                    // least 1.
                    Bitmap result = ((int)_width > 0 && (int)_height > 0) ? new Bitmap((int)_width, (int)_height) : new Bitmap(_encodedValue.Length * 2, _encodedValue.Length);
                    Graphics.FromImage(result).Clear(backColor);

                    Color outputColor = drawColor;
                    int i = 0;
                    int t = 0;
                    using (Graphics g = Graphics.FromImage(result))
                    {
                        // The loop walks the bitmap width, not the pattern. When the bitmap is
                        // wider, the extra columns repeat the last colour; when it is narrower,
                        // trailing modules are cut off. Characters other than '1' and '0' keep the
                        // previous colour.
                        while (i < result.Width)
                        {
                            if (t < _encodedValue.Length)
                            {
                                if (_encodedValue[t] == '1')
                                    outputColor = drawColor;
                                if (_encodedValue[t] == '0')
                                    outputColor = backColor;
                            }
                            g.DrawLine(new Pen(outputColor, 2), new Point(i, 0), new Point(i, result.Height));
                            i += 2;
                            t++;
                        }
                    }

                    // Adds a 15-px border of background on every side, so 190 × 95 becomes 220 ×
                    // 125. LabelGeneric later paints its 16-px band over the bottom of this
                    // border.
                    Bitmap margin = new Bitmap(result.Width + 30, result.Height + 30);
                    Graphics.FromImage(margin).Clear(backColor);

                    using (Graphics g = Graphics.FromImage(margin))
                    {
                        g.DrawImage(result, 15, 15);
                    }
                    finalImage = margin;
                    break;
                case TYPE.CODE128:
                case TYPE.EAN14:
                case TYPE.EAN128:
                case TYPE.FedEx:
                case TYPE.SSCC18:
                case TYPE.SwissPostParcel:
                    // Code 128 based types are rendered again from the raw data. _encodedValue
                    // matters only for the empty check above, and neither this instance's colours
                    // nor Width/Height are passed.
                    finalImage = (Bitmap)Code128Rendering.MakeBarcodeImage(_rawData, 2, true);
                    break;
                case TYPE.DATAMATRIX:
                    // This is reached when GenerateImage runs again after Encode. When the encoder
                    // leaves EncodedValue empty, the raw data is used
                    // instead so the check above still passes on the next call.
                    _encoded = true;
                    if (_datamatrix == null)
                    {
                        _datamatrix = new DataMatrix.DataMatrixEncoder(_rawData);
                        _encodedValue = _datamatrix.EncodedValue;
                        _encoded = true;
                        return CheckLicence(_datamatrix.CreateCode(50f), licence);
                    }
                    else//user made
                    {
                        DataMatrix.DataMatrixEncoder dm = new DataMatrix.DataMatrixEncoder(_rawData);
                        dm.MarginX = _datamatrix.MarginX;
                        dm.MarginY = _datamatrix.MarginY;
                        dm.ModuleSize = _datamatrix.ModuleSize;
                        dm.Resolution = _datamatrix.Resolution;
                        dm.BackColor = BackColor;
                        dm.BarColor = ForeColor;
                        _encoded = true;
                        _encodedValue = dm.EncodedValue;
                        if (String.IsNullOrEmpty(_encodedValue))
                            _encodedValue = _rawData;
                        return CheckLicence(dm.CreateCode(dm.Resolution), licence);
                    }
                case TYPE.ITF14:
                    // This offset is the extra width on each side, where the bars start. Example:
                    // 135 modules give 270 / 8 = 33.75, truncated to 33; the bearer frame covers
                    // about 9.5 px of it, leaving the quiet zone of 10 modules that ITF-14 needs.
                    // The default bitmap is then 135*2 + 66 = 336 wide and 135 + 16 = 151
                    // tall.
                    offset = (int)(_encodedValue.Length * 2 / 8.0);
                    // A custom size replaces the whole bitmap, but the offset still comes from the
                    // pattern length, so the bars start at the same x as in the default layout.
                    finalImage = ((int)_width > 0 && (int)_height > 0) ? new Bitmap((int)_width, (int)_height) : new Bitmap(_encodedValue.Length * 2 + offset * 2, _encodedValue.Length + 16);
                    outputColor = drawColor;
                    // Module j is drawn at x = offset + 2j + 1. With the 336-px example, the
                    // loop runs while 2j + 1 < 270, so j stops at 134.
                    int j = 0;

                    using (Graphics g = Graphics.FromImage(finalImage))
                    {
                        g.FillRectangle(new
                           SolidBrush(BackColor), new Rectangle(0, 0, finalImage.Width, finalImage.Height));
                        while ((((j * 2) + 1) < (finalImage.Width - (offset * 2))))
                        {
                            if (j < _encodedValue.Length)
                            {
                                if (_encodedValue[j] == '1')
                                    outputColor = drawColor;
                                if (_encodedValue[j] == '0')
                                    outputColor = BackColor;
                            }
                            // Bars stop 16 px above the bottom, which leaves the band where
                            // LabelGeneric prints the label.
                            g.DrawLine(new Pen(outputColor, 2), new Point(offset + j * 2 + 1, 0), new Point(offset + j * 2 + 1, finalImage.Height - 16));
                            j++;
                        }
                        // The four frame lines use outputColor as the bar loop left it, which is
                        // the colour of the last module drawn. For the 151-px default height the
                        // pen is 151 / 8 = 18.875 px thick.
                        g.DrawLine(new Pen(outputColor, finalImage.Height / 8f), new Point(0, 0), new Point(finalImage.Width, 0));
                        g.DrawLine(new Pen(outputColor, finalImage.Height / 8f), new Point(0, finalImage.Height - 16), new Point(finalImage.Width, finalImage.Height - 16));
                        g.DrawLine(new Pen(outputColor, finalImage.Height / 8f), new Point(0, 0), new Point(0, finalImage.Height - 16));
                        g.DrawLine(new Pen(outputColor, finalImage.Height / 8f), new Point(finalImage.Width, 0), new Point(finalImage.Width, finalImage.Height - 16));
                    }
                    break;
                case TYPE.ONECODE:
                    int w = 5;
                    int b = 2;
                    int scoot = 20;
                    int x = w;
                    // offset is still 0 here, so the vertical positions below depend only on
                    // scoot. The default size is 5 px per character plus 5, by 50. Because x
                    // starts at 5, the last bar sits at 5 × length, which leaves a 5-px right
                    // margin.
                    finalImage = ((int)_width > 0 && (int)_height > 0) ? new Bitmap((int)_width, (int)_height) : new Bitmap(_encodedValue.Length * w + w, 50);
                    outputColor = drawColor;

                    // A drawing failure is logged, and the partly drawn bitmap still goes on to
                    // CheckLicence.
                    try
                    {
                        using (Graphics g = Graphics.FromImage(finalImage))
                        {
                            g.FillRectangle(new
                               SolidBrush(BackColor), new Rectangle(0, 0, finalImage.Width, finalImage.Height));
                            for (int index = 0; index < _encodedValue.Length; index++)
                            {
                                // With scoot at 20, A spans y 20 to 40, D spans 30 to 50, F spans
                                // 20 to 50 and T spans 30 to 40. So F is full height, A rises, D
                                // descends and T is the short middle bar. At the default height of
                                // 50, D and F reach the bottom edge. Any other character leaves a
                                // blank 5-px slot.
                                switch (_encodedValue[index])
                                {
                                    case 'A':
                                        g.DrawLine(new Pen(outputColor, b), new Point(x, offset + scoot), new Point(x, offset + 20 + scoot));
                                        break;
                                    case 'D':
                                        g.DrawLine(new Pen(outputColor, b), new Point(x, offset + 10 + scoot), new Point(x, offset + 30 + scoot));
                                        break;
                                    case 'F':
                                        g.DrawLine(new Pen(outputColor, b), new Point(x, offset + scoot), new Point(x, offset + 30 + scoot));
                                        break;
                                    case 'T':
                                        g.DrawLine(new Pen(outputColor, b), new Point(x, offset + 10 + scoot), new Point(x, offset + 20 + scoot));
                                        break;
                                }
                                x = x + w;
                            }
                        }
                    }
                    catch (Exception ex)
                    { Logging.Log.Error(ex); }
                    break;
                case TYPE.PDF417:
                    _encoded = true;
                    if (_pdf417 == null)
                    {
                        _pdf417 = new Pdf417(_rawData);
                        _encodedValue = _pdf417.EncodedValue;
                        _encoded = true;
                        return CheckLicence(_pdf417.GetImage(), licence);
                    }
                    else
                    {
                        Pdf417 pdf417 = new Pdf417(_rawData);
                        pdf417.Mode = _pdf417.Mode;
                        pdf417.Orientation = _pdf417.Orientation;
                        pdf417.Rows = _pdf417.Rows;
                        pdf417.Columns = _pdf417.Columns;
                        pdf417.ErrorCorrectionLevel = _pdf417.ErrorCorrectionLevel;
                        pdf417.NarrowBarWidth = _pdf417.NarrowBarWidth;
                        pdf417.Y2XRatio = _pdf417.Y2XRatio;
                        pdf417.BarcodeHeight = _pdf417.BarcodeHeight;
                        pdf417.BarcodeWidth = _pdf417.BarcodeWidth;
                        pdf417.HandleTilde = _pdf417.HandleTilde;
                        pdf417.TruncateSymbol = _pdf417.TruncateSymbol;
                        _encodedValue = pdf417.EncodedValue;
                        pdf417.BackColor = BackColor;
                        pdf417.BarColor = ForeColor;
                        _encoded = true;
                        return CheckLicence(pdf417.GetImage(), licence);
                    }
                case TYPE.PostNet:
                    // The default size is 4 px per pattern character by 20 px. A custom Width must
                    // be a multiple of 4 and at most 4 × the pattern length, or SetPixel or the
                    // pattern index goes out of range.
                    finalImage = ((int)_width > 0 && (int)_height > 0) ? new Bitmap((int)_width, (int)_height) : new Bitmap(_encodedValue.Length * 4, 20);
                    // Rows run from the bottom up to row 1, so row 0 is never written and keeps
                    // the new bitmap's initial pixels. Lower-half rows get a 2-px bar for every
                    // character and upper-half rows only for '1': at height 20 a '1' fills rows 1
                    // to 19 and a '0' fills rows 10 to 19.
                    for (int row = finalImage.Height - 1; row > 0; row--)
                    {
                        int column = 0;
                        if (row < (finalImage.Height / 2))
                        {
                            while (column < finalImage.Width)
                            {
                                if (_encodedValue[column / 4] == '1')
                                {
                                    finalImage.SetPixel(column, row, drawColor);
                                    finalImage.SetPixel(column + 1, row, drawColor);
                                    finalImage.SetPixel(column + 2, row, backColor);
                                    finalImage.SetPixel(column + 3, row, backColor);
                                }
                                else
                                {
                                    finalImage.SetPixel(column, row, backColor);
                                    finalImage.SetPixel(column + 1, row, backColor);
                                    finalImage.SetPixel(column + 2, row, backColor);
                                    finalImage.SetPixel(column + 3, row, backColor);
                                }

                                column += 4;
                            }
                        }
                        else
                        {
                            while (column < finalImage.Width)
                            {
                                finalImage.SetPixel(column, row, drawColor);
                                finalImage.SetPixel(column + 1, row, drawColor);
                                finalImage.SetPixel(column + 2, row, backColor);
                                finalImage.SetPixel(column + 3, row, backColor);

                                column += 4;
                            }
                        }
                    }
                    break;
                case TYPE.QR:
                    _encoded = true;
                    finalImage = _qr.GetImage();
                    break;
                case TYPE.RoyalMail:
                case TYPE.Singapore4StatePostal:
                    // These two types draw a fixed bitmap copied from a resource; the encoder's
                    // pattern is checked only for being non-empty.
                    finalImage = new Bitmap(Properties.Resources.UnderConstruction);
                    break;
                default:
                    // Returns without passing through CheckLicence, so _encodedImage and the
                    // encoded flag keep their earlier values.
                    return null;
            }
            // CheckLicence already stores the bitmap in _encodedImage. The flag is set last, so
            // EncodedImage exposes the bitmap only after drawing has finished.
            Bitmap outputImage = CheckLicence(finalImage, licence);
            _encodedImage = outputImage;
            _encoded = true;
            return outputImage;
        }

        private bool IsRegistered (string licence, string product) {
            return true;
        }

        /// <summary>
        /// This returns the same bitmap it was given, kept as the encoded image. When IsRegistered
        /// reports the licence as invalid, red text is first drawn in the top-left corner.
        /// </summary>
        private Bitmap CheckLicence(Bitmap b, string licence)
        {
            // Stored before the registration check, so every encode path, including those that
            // return from Encode directly, leaves its image in _encodedImage.
            _encodedImage = b;
            if(IsRegistered(licence, "Belderen.BarCode"))
                return b;

            string unregistered = "unregistered";
            System.Drawing.Font unregisteredFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold);
            System.Drawing.SolidBrush unregisteredBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
            float unregisteredX = 5;
            float unregisteredY = 5;
            StringFormat x = new StringFormat();
            using (Graphics graphics = Graphics.FromImage(b))
            {         
                graphics.DrawString(unregistered, unregisteredFont, unregisteredBrush, unregisteredX, unregisteredY, x);
            }
            return b;
        }

        /// <summary>
        /// Draws a '1'/'0' pattern onto a caller's Graphics at 2 px per character, each line
        /// centred on x + 1 so it covers columns x and x + 1. Past the end of the pattern the last
        /// colour runs on to the given width, and other characters keep the previous colour.
        /// </summary>
        public static void DrawBarCodeStandard(Graphics g, int width, int height, string encodedvalue, Color drawColor, Color backColor)
        {
            int x = 0;
            int index = 0;
            Color outputColor = drawColor;

            while (x < width)
            {
                if (index < encodedvalue.Length)
                {
                    if (encodedvalue[index] == '1')
                        outputColor = drawColor;
                    if (encodedvalue[index] == '0')
                        outputColor = backColor;
                }
                g.DrawLine(new Pen(outputColor, 2), new Point(x + 1, 0), new Point(x + 1, height));
                x += 2;
                index++;
            }
            g.Save();
        }

        public static void DrawBarCodePostnet(Graphics g, int width, int height, string encodedvalue, Color drawColor, Color backColor)
        {
            // Each character covers 4 columns, 2 bar and 2 space. Lower-half rows are drawn for every
            // character, and upper-half rows only for '1'.
            for (int j = (height - 1); j > 0; j--)
            {
                int i = 0;
                // The width must not exceed 4 × the pattern length, because encodedvalue[i / 4] is
                // read for upper-half rows. j stops at 1, so row 0 is left as the caller had it.
                if (j < (height / 2))
                {
                    while (i < width)
                    {
                        if (encodedvalue[i / 4] == '1')
                        {
                            g.FillRectangle(new SolidBrush(drawColor), i, j, 2, 1);
                            g.FillRectangle(new SolidBrush(backColor), i + 2, j, 2, 1);
                        }
                        else
                        {
                            g.FillRectangle(new SolidBrush(backColor), i, j, 4, 1);
                        }
                        i += 4;
                    }
                }
                else
                {
                    while (i < width)
                    {
                        g.FillRectangle(new SolidBrush(drawColor), i, j, 2, 1);
                        g.FillRectangle(new SolidBrush(backColor), i + 2, j, 2, 1);
                        i += 4;
                    }
                }
            }
        }

        /// <summary>
        /// Nearest-neighbour sampling copies whole source pixels, so bar edges stay hard at the new
        /// size instead of being blended into grey. The source image is left unchanged and a new
        /// bitmap is returned.
        /// </summary>
        private static Image ResizeImage(Image img, int nWidth, int nHeight)
        {
            System.Drawing.Bitmap resizedimg = new System.Drawing.Bitmap(nWidth, nHeight);
            using (Graphics gfx = Graphics.FromImage(resizedimg))
            {
                gfx.InterpolationMode = InterpolationMode.NearestNeighbor;
                gfx.DrawImage(img, 0, 0, nWidth, nHeight);
            }
            return resizedimg;
        }

        private Image ResizeImage(Image img, double percent)
        {
            // percent is on a scale of 100, so 50 halves each side. Convert.ToInt32 rounds half to
            // even, so 220 × 125 at 50 gives 110 × 62, with 62.5 rounding down; a result of 0
            // makes the Bitmap constructor throw.
            return ResizeImage(img, Convert.ToInt32((percent / 100) * img.Width),Convert.ToInt32((percent / 100) * img.Height));
        }

        /// <summary>
        /// Saves the barcode image to the desired filetype
        /// </summary>
        /// <param name="filename">the filepath to save</param>
        /// <param name="fileType">the filetype to save</param>
        public void SaveImage(string filename, SaveTypes fileType)
        {
            try
            {
                // Does nothing when no image has been produced yet. It checks only for null, so
                // after RawData changes it still saves the previous image.
                if (_encodedImage == null)
                    return;
                System.Drawing.Imaging.ImageFormat format;
                switch (fileType)
                {
                    case SaveTypes.JPG:
                        format = ImageFormat.Jpeg;
                        break;
                    case SaveTypes.BMP:
                        format = ImageFormat.Bmp;
                        break;
                    case SaveTypes.PNG:
                        format = ImageFormat.Png;
                        break;
                    case SaveTypes.GIF:
                        format = ImageFormat.Gif;
                        break;
                    case SaveTypes.TIFF:
                        format = ImageFormat.Tiff;
                        break;
                    // Any other SaveTypes value falls back to BMP.
                    default:
                        format = ImageFormat.Bmp;
                        break;
                }
                _encodedImage.Save(filename, format);
            }
            catch (Exception e)
            {
                // Any failure is thrown again as a plain Exception carrying only the message, so
                // callers cannot catch the original exception type.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Draws labels under the barcode image
        /// </summary>
        /// <param name="g"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void GenerateLabels(Graphics g, int width, int height)
        {
            // Requires a completed encode. Types not listed below, such as EAN128, FedEx and the
            // 2D types, throw here, while the Image overload labels or returns them.
            if (!_encoded)
                throw new Exception(Properties.Resources.ImageEncode);
            switch (_encodedType)
            {
                case TYPE.BOOKLAND:
                case TYPE.Codabar:
                case TYPE.CODE11:
                case TYPE.CODE39:
                case TYPE.CODE93:
                case TYPE.CODE93EXT:
                case TYPE.CODE128:
                case TYPE.DeutschePostLeitCode:
                case TYPE.DeutschePostIdentCode:
                case TYPE.EAN2:
                case TYPE.EAN5:
                case TYPE.EAN8:
                case TYPE.EAN13:
                case TYPE.EAN14:
                case TYPE.EAN99:
                case TYPE.FIM:
                case TYPE.FrenchPostal39AR:
                case TYPE.Interleaved2of5:
                case TYPE.Industrial2of5:
                case TYPE.ISBN:
                case TYPE.ITF14:
                case TYPE.JAN8:
                case TYPE.JAN13:
                case TYPE.LOGMARS:
                case TYPE.MSI_Mod10:
                case TYPE.MSI_2Mod10:
                case TYPE.MSI_Mod11:
                case TYPE.MSI_Mod11_Mod10:
                case TYPE.Modified_Plessey:
                case TYPE.NUMLY:
                case TYPE.OPC:
                case TYPE.ONECODE:
                case TYPE.PZN:
                case TYPE.Standard2of5:
                case TYPE.SSCC18:
                case TYPE.Telepen:
                case TYPE.UPCE:
                case TYPE.USD8:
                case TYPE.UCC13:
                case TYPE.UPC_SUPPLEMENTAL_2DIGIT:
                case TYPE.UPC_SUPPLEMENTAL_5DIGIT:
                    // LabelGeneric fills a white band over the bottom 16 px, whatever BackColor
                    // is, and centres LabelValue in it.
                    LabelGeneric(g, width, height);
                    break;
                case TYPE.UPCA:
                case TYPE.UCC12:
                    LabelUPCA(g, width, height);
                    break;
                default:
                    throw new Exception(Properties.Resources.MissingEncodingType);
            }
        }

        /// <summary>
        /// Draws labels under the barcode image
        /// </summary>
        /// <param name="img"></param>
        public Image GenerateLabels(Image img, string licence, string product)
        {
            // Works on the image passed in. The generic and ONECODE paths draw onto it and return
            // the same object, while the UPC-A path returns a new, larger bitmap.
            if (!_encoded)
                throw new Exception(Properties.Resources.ImageEncode);
            switch (_encodedType)
            {
                case TYPE.BOOKLAND:
                case TYPE.Codabar:
                case TYPE.CODE11:
                case TYPE.CODE39:
                case TYPE.CODE93:
                case TYPE.CODE93EXT:
                case TYPE.CODE128:
                case TYPE.DeutschePostLeitCode:
                case TYPE.DeutschePostIdentCode:
                case TYPE.EAN2:
                case TYPE.EAN5:
                case TYPE.EAN8:
                case TYPE.EAN13:
                case TYPE.EAN14:
                case TYPE.EAN99:
                case TYPE.EAN128:
                case TYPE.FedEx:
                case TYPE.FIM:
                case TYPE.FrenchPostal39AR:
                case TYPE.Interleaved2of5:
                case TYPE.Industrial2of5:
                case TYPE.ISBN:
                case TYPE.ITF14:
                case TYPE.JAN8:
                case TYPE.JAN13:
                case TYPE.LOGMARS:
                case TYPE.MSI_Mod10:
                case TYPE.MSI_2Mod10:
                case TYPE.MSI_Mod11:
                case TYPE.MSI_Mod11_Mod10:
                case TYPE.Modified_Plessey:
                case TYPE.NUMLY:
                case TYPE.OPC:
                case TYPE.PZN:
                case TYPE.Standard2of5:
                case TYPE.SSCC18:
                case TYPE.SwissPostParcel:
                case TYPE.Telepen:
                case TYPE.UPCE:
                case TYPE.USD8:
                case TYPE.UCC13:
                case TYPE.UPC_SUPPLEMENTAL_2DIGIT:
                case TYPE.UPC_SUPPLEMENTAL_5DIGIT:
                    // LabelGeneric returns img itself, so the cast succeeds only when the caller
                    // passed a Bitmap.
                    Bitmap newImage = (Bitmap)LabelGeneric(img, licence, product);
                    // Only the DPI metadata changes; the pixels are not resampled.
                    newImage.SetResolution(_dpi, _dpi);
                    return newImage;
                case TYPE.AZTEC:
                case TYPE.DATAMATRIX:
                case TYPE.PDF417:
                case TYPE.PostNet:
                case TYPE.QR:
                case TYPE.RoyalMail:
                case TYPE.Singapore4StatePostal:
                    // These images are returned as they are, with no label and no DPI change.
                    return img;
                case TYPE.ONECODE:
                    Bitmap oneCodeImage = (Bitmap)LabelOneCode(img, licence, product);
                    oneCodeImage.SetResolution(_dpi, _dpi);
                    return oneCodeImage;
                case TYPE.UPCA:
                case TYPE.UCC12:
                    Bitmap upcaImage = (Bitmap)LabelUPCA(img);
                    upcaImage.SetResolution(_dpi, _dpi);
                    return upcaImage;
                default:
                    throw new Exception(Properties.Resources.MissingEncodingType);
            }
        }

        /// <summary>
        /// Paints the two inner digit groups onto the caller's Graphics in white boxes. It uses
        /// raw-data characters 1 to 5 and 6 to 10, so the data needs at least 11 characters or
        /// Substring throws.
        /// </summary>
        private void LabelUPCA(Graphics g, int width, int height)
        {
            System.Drawing.Font labelFont = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            g.FillRectangle(new SolidBrush(Color.White), new System.Drawing.Rectangle(width / 16, height - 12, (int)(width * .42), height / 2));
            g.FillRectangle(new SolidBrush(Color.White), new System.Drawing.Rectangle((int)(width * .52), height - 12, (int)(width * .42), height / 2));
            string spacedString = "";
            string spacedString2 = "";
            // Each digit gets two trailing spaces, and the last space is then removed: "12345"
            // becomes "1  2  3  4  5 ", which is 14 characters.
            string codeString = _rawData.Substring(1, 5);
            for (int i = 0; i < codeString.Length; i++)
            {
                char letter = codeString[i];
                spacedString = spacedString + letter.ToString() + "  ";
            }
            string codeString2 = _rawData.Substring(6, 5);
            for (int i = 0; i < codeString2.Length; i++)
            {
                char letter = codeString2[i];
                spacedString2 = spacedString2 + letter.ToString() + "  ";
            }
            string finalString1 = spacedString.Substring(0, spacedString.Length - 1);
            string finalString2 = spacedString2.Substring(0, spacedString2.Length - 1);
            g.DrawString(finalString1, labelFont, new SolidBrush(ForeColor), new System.Drawing.Rectangle(width / 14, height - 13, (int)(width * .50), height / 2));
            g.DrawString(finalString2, labelFont, new SolidBrush(ForeColor), new System.Drawing.Rectangle((int)(width * .55), height - 13, (int)(width * .50), height / 2));
            g.Save();

            Bitmap outter = new Bitmap((int)(width * 1.12), (int)(height * 1.12));
            for (int i = 0; i < outter.Height; i++)
            {
                for (int k = 0; k < outter.Width; k++)
                    outter.SetPixel(k, i, Color.White);
            }
            Graphics gl = Graphics.FromImage(outter);
            gl.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            gl.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            gl.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            gl.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            System.Drawing.Font labelFont2 = new System.Drawing.Font("MS Sans Serif", 9, System.Drawing.FontStyle.Regular);
            gl.DrawString(_rawData[0].ToString(), labelFont2, new SolidBrush(ForeColor), new System.Drawing.Rectangle(-1, height + (int)(height * .07) - 13, (int)(width * .35), height / 2));
            gl.DrawString(_rawData[_rawData.Length - 1].ToString(), labelFont2, new SolidBrush(ForeColor), new System.Drawing.Rectangle((int)(outter.Width * .96), height + (int)(height * .07) - 13, (int)(width * .35), height / 2));

            gl.Save();
            gl.Dispose();
            outter.Dispose();
        }

        /// <summary>
        /// Draws on img in place, then copies it centred onto a bitmap 12% larger and stores that
        /// as _encodedImage. The raw data needs at least 11 characters: the outer digits are its
        /// first and last characters, and the inner groups are positions 1 to 5 and 6 to 10.
        /// </summary>
        private Image LabelUPCA(Image img)
        {
            System.Drawing.Font labelFont = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
            Graphics g = Graphics.FromImage(img);
            g.DrawImage(img, 0, 0);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            // Boxes in BackColor start 12 px above the bottom and blank that strip under each
            // half. For a 220-px-wide image the left box starts at x 13 and the right one at x
            // 114, each 92 px wide. Their height of half the image runs past the bottom and is
            // clipped.
            g.FillRectangle(new SolidBrush(BackColor), new System.Drawing.Rectangle(img.Width / 16, img.Height - 12, (int)(img.Width * .42), img.Height / 2));
            g.FillRectangle(new SolidBrush(BackColor), new System.Drawing.Rectangle((int)(img.Width * .52), img.Height - 12, (int)(img.Width * .42), img.Height / 2));
            string spacedString = "";
            string spacedString2 = "";
            string codeString = _rawData.Substring(1, 5);
            for (int i = 0; i < codeString.Length; i++)
            {
                char letter = codeString[i];
                spacedString = spacedString + letter.ToString() + "  ";
            }
            string codeString2 = _rawData.Substring(6, 5);
            for (int i = 0; i < codeString2.Length; i++)
            {
                char letter = codeString2[i];
                spacedString2 = spacedString2 + letter.ToString() + "  ";
            }
            string finalString1 = spacedString.Substring(0, spacedString.Length - 1);
            string finalString2 = spacedString2.Substring(0, spacedString2.Length - 1);
            // The text starts 13 px above the bottom, at 1/14 and at 55% of the width: x 15 and x
            // 121 for a 220-px image.
            g.DrawString(finalString1, labelFont, new SolidBrush(ForeColor), new System.Drawing.Rectangle(img.Width / 14, img.Height - 13, (int)(img.Width * .50), img.Height / 2));
            g.DrawString(finalString2, labelFont, new SolidBrush(ForeColor), new System.Drawing.Rectangle((int)(img.Width * .55), img.Height - 13, (int)(img.Width * .50), img.Height / 2));
            g.Save();
            g.Dispose();

            // The image is drawn at a 6% offset, so the added 12% is split evenly: 220 × 125 gives
            // 246 × 140, with the image at (13.2, 7.5). The fill sets every pixel one at a time
            // with SetPixel.
            Bitmap outter = new Bitmap((int)(img.Width * 1.12), (int)(img.Height * 1.12));
            for (int i = 0; i < outter.Height; i++)
            {
                for (int k = 0; k < outter.Width; k++)
                    outter.SetPixel(k, i, BackColor);
            }
            Graphics gl = Graphics.FromImage(outter);
            gl.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            gl.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            gl.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            gl.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            gl.DrawImage(img, img.Width * .06f, img.Height * .06f, img.Width, img.Height);
            System.Drawing.Font labelFont2 = new System.Drawing.Font("MS Sans Serif", 9, System.Drawing.FontStyle.Regular);
            // The first digit goes at x = -1 and the last at 96% of the outer width. Both sit at
            // height + 7% − 13, which for a 125-px image is 125 + 8 − 13 = 120, inside the 140-px
            // outer image.
            gl.DrawString(_rawData[0].ToString(), labelFont2, new SolidBrush(ForeColor), new System.Drawing.Rectangle(-1, img.Height + (int)(img.Height * .07) - 13, (int)(img.Width * .35), img.Height / 2));
            gl.DrawString(_rawData[_rawData.Length - 1].ToString(), labelFont2, new SolidBrush(ForeColor), new System.Drawing.Rectangle((int)(outter.Width * .96), img.Height + (int)(img.Height * .07) - 13, (int)(img.Width * .35), img.Height / 2));
            gl.Save();
            gl.Dispose();
            _encodedImage = outter;
            return outter;
        }

        /// <summary>
        /// Overwrites the bottom 16 px of the image with BackColor and centres LabelValue there.
        /// For the self-drawn linear types this band covers the 15-px margin and the lowest row of
        /// bars: in a 220 × 125 image the bars end at row 109, and the band spans rows 109 to 124.
        /// </summary>
        private Image LabelGeneric(Image img, string licence, string product)
        {
            System.Drawing.Font labelFont = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
            using (Graphics g = Graphics.FromImage(img))
            {
                g.DrawImage(img, 0, 0);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                g.FillRectangle(new SolidBrush(BackColor), new System.Drawing.Rectangle(0, img.Height - 16, img.Width, 16));
                g.DrawString(LabelValue, labelFont, new SolidBrush(ForeColor), img.Width / 2, img.Height - 16, new StringFormat() { Alignment = StringAlignment.Center });
                g.Save();
            }
            return img;
        }

        /// <summary>
        /// Centres LabelValue at the top edge. ONECODE bars start at y 20, which leaves that strip
        /// free for the text.
        /// </summary>
        private Image LabelOneCode(Image img, string licence, string product)
        {
            System.Drawing.Font labelFont = new System.Drawing.Font("Microsoft Sans Serif", 10);
            using (Graphics g = Graphics.FromImage(img))
            {
                g.DrawImage(img, 0, 0);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                g.FillRectangle(new SolidBrush(BackColor), new System.Drawing.Rectangle(0, 10, 0, img.Width));
                g.DrawString(LabelValue, labelFont, new SolidBrush(ForeColor), img.Width / 2, 0, new StringFormat() { Alignment = StringAlignment.Center });
                g.Save();
            }
            return img;
        }

        /// <summary>
        /// Unlike the other Graphics overload, this one prints the raw data instead of LabelValue
        /// and fills the band with BackColor instead of white.
        /// </summary>
        private void LabelGeneric(Graphics g, int width, int height, string licence)
        {
            System.Drawing.Font labelFont = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            g.FillRectangle(new SolidBrush(BackColor), new System.Drawing.Rectangle(0, height - 16, width, 16));
            g.DrawString(_rawData, labelFont, new SolidBrush(ForeColor), width / 2, height - 16, new StringFormat() { Alignment = StringAlignment.Center });
            g.Save();
        }

        private void LabelGeneric(Graphics g, int width, int height)
        {
            System.Drawing.Font labelFont = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            g.FillRectangle(new SolidBrush(Color.White), new System.Drawing.Rectangle(0, height - 16, width, 16));
            g.DrawString(LabelValue, labelFont, new SolidBrush(ForeColor), width / 2, height - 16, new StringFormat() { Alignment = StringAlignment.Center });
            g.Save();
        }

        /// <summary>
        /// Determines if Data passed is valid number format.
        /// </summary>
        /// <param name="Data"></param>
        public static bool CheckNumericOnly(string Data)
        {
            // TryParse uses integer style and the current culture, so surrounding spaces and a
            // leading sign pass and " -12 " gives true. "12.0", an empty or null string and values
            // beyond Int64, such as the 20-digit "12345678901234567890", give false.
            Int64 parsed = 0;
            return Int64.TryParse(Data, out parsed);
        }

        /// <summary>
        /// Encode the data to a barcode image.
        /// </summary>
        /// <param name="iType">The type for the barcode you want to generate.</param>
        /// <param name="data">The string to be encoded.</param>
        /// <returns>An image of the barcode.</returns>
        public static Image DoEncode(TYPE iType, string data, string licence)
        {
            // Each call builds a fresh instance and returns the image its Encode made.
            return new BarcodeLibrary().Encode(iType, data, licence);
        }

        /// <summary>
        /// Encode the data to a barcode image.
        /// </summary>
        /// <param name="iType">The type for the barcode you want to generate.</param>
        /// <param name="data">The string to be encoded.</param>
        /// <returns>An image of the barcode.</returns>
        public static Image DoEncode(TYPE iType, string data, double percent, string licence)
        {
            // Scales the naturally sized image by percent; ResizeImage does the rounding described
            // there.
            return new BarcodeLibrary().Encode(iType, data, percent);
        }

        /// <summary>
        /// Encode the data to a barcode image.
        /// </summary>
        /// <param name="iType">The type for the barcode you want to generate.</param>
        /// <param name="data">The string to be encoded.</param>
        /// <returns>An image of the barcode.</returns>
        public static Image DoEncode(TYPE iType, string data, int width, int height, string licence)
        {
            // The image is encoded at natural size and then stretched to exactly width by height.
            return new BarcodeLibrary().Encode(iType, data, width, height);
        }

        /// <summary>
        /// Encode the data to a barcode image.
        /// </summary>
        /// <param name="iType">The type for the barcode you want to generate.</param>
        /// <param name="data">The string to be encoded.</param>
        /// <returns>An image of the barcode.</returns>
        public static Image DoEncode(TYPE iType, string data, Color drawColor, Color backColor, string licence)
        {
            // The colours are set on the new instance before encoding, so they apply to the bars
            // and to the margins.
            return new BarcodeLibrary().Encode(iType, data, drawColor, backColor, licence);
        }

        /// <summary>
        /// Encode the data to a barcode image.
        /// </summary>
        /// <param name="iType">The type for the barcode you want to generate.</param>
        /// <param name="data">The string to be encoded.</param>
        /// <returns>An image of the barcode.</returns>
        public static Image DoEncode(TYPE iType, string data, Color drawColor, Color backColor, int width, int height, string licence)
        {
            // Resizes after encoding. This differs from the no-data Encode overload with Width and
            // Height on an existing instance, which draws self-drawn types at that size.
            return new BarcodeLibrary().Encode(iType, data, drawColor, backColor, width, height, licence);
        }

        /// <summary>
        /// Encode the data to a barcode image.
        /// </summary>
        /// <param name="iType">The type for the barcode you want to generate.</param>
        /// <param name="data">The string to be encoded.</param>
        /// <returns>An image of the barcode.</returns>
        public static Image DoEncode(TYPE iType, string data, Color drawColor, Color backColor, double percent, string licence)
        {
            // Encodes with the given colours, then scales by percent using the same rounding as
            // ResizeImage.
            return new BarcodeLibrary().Encode(iType, data, drawColor, backColor, percent, licence);
        }
    }
}
