namespace Belderen.BarCode
{
    /// <summary>The symbologies BarcodeLibrary encodes, draws and detects.</summary>
    public enum TYPE
    {
        UNSPECIFIED, AZTEC, BOOKLAND, ISBN, Codabar, CODE11, USD8, CODE39, LOGMARS, CODE93, CODE93EXT, CODE128,
        DeutschePostLeitCode, DeutschePostIdentCode, DATAMATRIX, EAN2, EAN5, EAN8, EAN13, UCC13, EAN14, EAN99, EAN128,
        FedEx, FIM, FrenchPostal39AR, Interleaved2of5, Industrial2of5, Standard2of5, ITF14, JAN8, JAN13,
        MSI_Mod10, MSI_2Mod10, MSI_Mod11, MSI_Mod11_Mod10, Modified_Plessey, NUMLY, OPC, ONECODE, PDF417, PostNet, PZN,
        QR, RoyalMail, Singapore4StatePostal, SSCC18, SwissPostParcel, Telepen, UPCA, UCC12, UPCE,
        UPC_SUPPLEMENTAL_2DIGIT, UPC_SUPPLEMENTAL_5DIGIT
    }

    /// <summary>The file types SaveImage writes.</summary>
    public enum SaveTypes { JPG, BMP, PNG, GIF, TIFF, UNSPECIFIED }

    /// <summary>An encoder: the module string it builds ('1' bar, '0' space) and the text under it.</summary>
    public interface IBarcode
    {
        string EncodedValue { get; }
        string LabelValue { get; }
    }
}
