/*
 * Holds one TWAIN capability of the open data source, the attributes read back from it (range
 * limits, step size, default, current value, list of valid enum values) and its read and write
 * flags, and moves values between this cache and the source through TwainLib.Twain.DScap.
 * ReadCapability fills the cache with a Get, and falls back to GetDefault and GetCurrent when the
 * answer is neither a range, an enum container nor a short array. Refresh runs the same read with
 * the identities held by the Twain singleton. CheckCanWrite finds out whether the capability is
 * writable by sending the current value back, so it needs a successful read first. Values given to
 * CurrentValue are checked against the cached limits or enum list and copied into the held
 * TwCapability, and Apply sends them to the source.
 */
using System;
using System.Linq;
using Belderen.Twain.TwainLib;
using System.Windows.Forms;

namespace Belderen.Twain
{
    /// <summary>
    /// describes a special Capability of the current DataSource
    /// </summary>
    public class CapabilityHolder
    {
        /// <summary>
        /// Stays false until ReadCapability gets a successful Get, and goes back to false when a
        /// later Get fails.
        /// </summary>
        private bool canRead = false;
        /// <summary>
        /// Set by CheckCanWrite, and cleared by ReadCapability when a Get fails.
        /// </summary>
        private bool canWrite = false;
        private string description = null;
        private string friendlyName = null;
        /// <summary>
        /// Only stored and exposed through InternalNumber; nothing in this class reads it.
        /// </summary>
        private int internalNumber;
        /// <summary>
        /// Written through the CurrentValue setter, which validates the value and also copies it
        /// into twCapability.
        /// </summary>
        private object currentValue = null;
        private object defaultValue = null;
        /// <summary>
        /// Together with minValue and stepSize, filled only when the source answers with a
        /// RangeContainer; otherwise they stay null and the CurrentValue setter does no range
        /// check.
        /// </summary>
        private object maxValue = null;
        private object minValue = null;
        private TwCap twCap;
        /// <summary>
        /// The structure sent with every DScap call; CheckCanWrite may replace it with an
        /// Enum-container version, which later reads and Apply calls then use.
        /// </summary>
        private TwCapability twCapability = null;
        private TwContainerType[] twContainerTypesGet = null;
        private TwContainerType[] twContainerTypesSet = null;
        private TwType twType;
        private object stepSize = null;
        /// <summary>
        /// Null means no list has been read yet, and IsEnumValid then accepts every value;
        /// IsEnumValid may replace the array itself.
        /// </summary>
        private Int16[] validEnums = null;

        /// <summary>
        /// Only stores its arguments; it talks to no data source, so CanRead and CanWrite stay
        /// false until ReadCapability and CheckCanWrite have run.
        /// </summary>
        internal CapabilityHolder(int internalNumber, TwCap twCap, string friendlyName, string description, TwContainerType[] twContainerTypesGet, TwContainerType[] twContainerTypesSet, TwCapability twCapability, TwType twType)
        {
            this.internalNumber = internalNumber;
            this.twCap = twCap;
            this.friendlyName = friendlyName;
            this.description = description;
            this.twContainerTypesGet = twContainerTypesGet;
            this.twContainerTypesSet = twContainerTypesSet;
            this.twCapability = twCapability;
            this.twType = twType;
        }

        /// <summary>
        /// Applies the current capability value to the current DataSource.
        /// </summary>
        public bool Apply()
        {
            // Each flag records whether one of the two Set attempts below was accepted, and the
            // method reports success if either one was.
            bool valueApplied1 = false;
            bool valueApplied2 = false;

            // we use stored twain session-credentials to ensure that always the same DataSource is accessed
            // do NOT create new twain-session-credentials because of this parameter
            TwainLib.Twain twainObj = TwainLib.Twain.GetInstance();
            // Taken from the shared Twain instance so that the Set goes to the data source already
            // opened there; Refresh uses the same pair.
            TwIdentity localAppId = twainObj.AppID;
            TwIdentity localSrcId = twainObj.Srcds;

            // copy the current value from the holder to the capability structure
            TwCapability capability = this.TwCapability;
            // Writes CurrentValue into the held capability object, since this.TwCapability hands
            // back the same instance the holder keeps.
            capability.SetSval(this.TwType, this.CurrentValue);

            // apply the value and get back a return code
            TwRC rc = TwainLib.Twain.DScap(localAppId, localSrcId, TwDG.Control, TwDAT.Capability, TwMSG.Set, capability);
            // Success and CheckStatus both count as applied. Any other return code leaves
            // valueApplied1 false without raising an error.
            switch (rc)
            {
                case TwRC.Success:
                    // The source took the value unchanged, so the cached CurrentValue already
                    // matches it.
                    valueApplied1 = true;
                    break;
                case TwRC.CheckStatus:
                    // value out of range or incorrect, store corrected value
                    valueApplied1 = true;
                    // force re-read of current value from the DS due to CheckStatus condition
                    this.ReadCapability(localAppId, localSrcId);
                    // After ReadCapability the cache holds the value the source actually chose,
                    // which can differ from the one that was sent.
                    break;
            }

            // apply the value and get back a return code
            TwCapability enumCapability = new TwCapability(this.twCap , TwContainerType.Enum);
            // This second attempt runs whatever the first one returned. It wraps the same value in
            // an Enum container, and the new structure is used only for this call and is not kept
            // in the holder.
            enumCapability.SetSval(this.TwType, this.CurrentValue);
          

            // apply the value and get back a return code
            switch (TwainLib.Twain.DScap(localAppId, localSrcId, TwDG.Control, TwDAT.Capability, TwMSG.Set, enumCapability))
            {
                // Because the second attempt is always sent, a source that takes both containers
                // gets the value twice.
                case TwRC.Success:
                    valueApplied2 = true;
                    break;
                case TwRC.CheckStatus:
                    // value out of range or incorrect, store corrected value
                    valueApplied2 = true;
                    // force re-read of current value from the DS due to CheckStatus condition
                    this.ReadCapability(localAppId, localSrcId);
                    // As in the first switch, CheckStatus counts as applied and re-reads the value
                    // the source settled on.
                    break;
            }

            // Example: the first Set returns Failure and the Enum-container Set returns Success,
            // so the result is false || true = true.
            return valueApplied1 || valueApplied2;

        }

        /// <summary>
        /// Should run after ReadCapability: it needs CanRead to be true and a non-null
        /// TwContainerTypesSet with at least one entry, and it writes the cached CurrentValue back
        /// to the source as a test.
        /// </summary>
        internal void CheckCanWrite(TwIdentity appid, TwIdentity srcds)
        {
            // When the capability is unreadable or lists no container types for Set, no Set is
            // sent at all and the capability is marked read-only. A null TwContainerTypesSet would
            // throw here.
            if (this.CanRead && this.TwContainerTypesSet.Length > 0)
            {
                // copy the current value from the holder to the capability structure
                TwCapability capability = this.TwCapability;
                capability.SetSval(this.TwType, this.CurrentValue);

                // apply the value and get back a return code
                TwRC rc = TwainLib.Twain.DScap(appid, srcds, TwDG.Control, TwDAT.Capability, TwMSG.Set, capability);
                switch (rc)
                {
                    case TwRC.Success:
                        this.SetCanWrite(true);
                        break;
                    case TwRC.CheckStatus:
                        // value out of range or incorrect, store corrected value
                        this.SetCanWrite(true);
                        // force re-read of current value from the DS due to CheckStatus condition
                        this.ReadCapability(appid, srcds);
                        break;
                    default:
                        // Only a container type other than Enum gets a second try; an Enum
                        // container that fails is treated as read-only straight away.
                        if (this.TwCapability.ConType != (short)TwContainerType.Enum)
                        {
                            // copy the current value from the holder to the capability structure
                            this.SetCapability(new TwCapability(this.TwCap, TwContainerType.Enum));
                            TwCapability enumCapability = this.TwCapability;
                            // Puts the cached current value into the new structure before it is
                            // sent.
                            enumCapability.SetSval(this.TwType, this.CurrentValue);
                            // apply the value and get back a return code
                            switch (TwainLib.Twain.DScap(appid, srcds, TwDG.Control, TwDAT.Capability, TwMSG.Set, enumCapability))
                            {
                                case TwRC.Success:
                                    this.SetCanWrite(true);
                                    break;
                                case TwRC.CheckStatus:
                                    // value out of range or incorrect, store corrected value
                                    this.SetCanWrite(true);
                                    // force re-read of current value from the DS due to CheckStatus condition
                                    this.ReadCapability(appid, srcds);
                                    break;
                                default:
                                    // this one still fails, so we set it to read-only
                                    this.SetCanWrite(false);
                                    break;
                            }
                        }
                        else
                        {
                            // this one is always read-only
                            this.SetCanWrite(false);
                        }
                        break;
                }
            }
            else
            {
                // Also reached when the read failed, so CanWrite stays false in step with CanRead.
                this.SetCanWrite(false);
            }
        }

        /// <summary>
        /// Only drops the reference to the capability structure; no call to the data source is made
        /// when the holder is collected.
        /// </summary>
        ~CapabilityHolder()
        {
            if (twCapability != null)
                twCapability = null;
        }

        /// <summary>
        /// Determines if the specified value is present in the internal ValidEnums-collection
        /// </summary>
        /// <returns>true if the value is supported, otherwise false</returns>
        public bool IsEnumValid(Int16 valueToTest)
        {
            // A holder without a valid-enum list (read through a one-value container) knows no
            // limits, so every value passes.
            bool result = false;
            // Example: a holder read through a range container has a null list, so IsEnumValid(5)
            // returns true without looking further.
            if (validEnums == null)
                return true;

            // Plain linear search that stops at the first equal entry.
            foreach (Int16 currentValue in validEnums)
            {
                if (valueToTest == currentValue)
                {
                    result = true;
                    break;
                }
            }

            // work around devices that report only invalid values
            if (!result)
            {
                // Check if all values are invalid.
                bool allInvalid = false;
                // Sets allInvalid only if every entry equals 99; the first entry with any other
                // value clears it and stops the loop. An empty list never enters the loop, so
                // allInvalid stays false and the method returns false.
                foreach (Int16 currentValue in validEnums)
                {
                    if (currentValue == 99)
                    {
                        allInvalid = true;
                    }
                    else
                    {
                        allInvalid = false;
                        break;
                    }
                }
                // If the list holds only invalid values, accept the requested value.
                if (allInvalid && !result)
                {
                    // Replaces the cached list, so later checks accept only this value. Example:
                    // the list {99, 99} and a test of 5 give the list {5} and true; a later test
                    // of 6 then finds no match in {5}, the list is not all 99, and the result is
                    // false.
                    validEnums = new Int16[] { valueToTest };
                    result = true;
                }
            }

            // A list such as {0, 99} with a test of 5 finds no match, does not count as all 99,
            // and returns false.
            return result;
        }


        // reread all Capability-Attributes from the Twain-DataSource
        internal void ReadCapability(TwIdentity appid, TwIdentity srcds)
        {
            // we use a fresh copy of the original twCapability
            TwCapability capability =  this.TwCapability;
            // The Get goes out with the held capability structure, including its current container
            // type, and the answer is read back from that same object.
            if (TwainLib.Twain.DScap(appid, srcds, TwDG.Control, TwDAT.Capability, TwMSG.Get, capability) != TwRC.Success)
            {
                // if this failed, we cannot read and will not read the value
                // we set both readable and writable to false
                this.SetCanRead(false);
                this.SetCanWrite(false);
            }
            else
            {
                // GetSval decides the branch below by the type of object it returns:
                // RangeContainer, short[], EnumContainer, or anything else, which is treated as a
                // single value.
                object container = capability.GetSval();
                if (container is RangeContainer)
                {
                    RangeContainer rangeCont = (RangeContainer)container;
                    // Limits are stored before CurrentValue is assigned, so the setter checks the
                    // new current value against the new MinValue and MaxValue.
                    this.SetMinValue(rangeCont.MinValue);
                    this.SetMaxValue(rangeCont.MaxValue);
                    this.SetStepSize(rangeCont.StepSize);
                    this.SetDefaultValue(rangeCont.DefaultValue);

                    // For ICAP_UNITS the range's current value is not copied into CurrentValue, so
                    // the cached value stays as it was.
                    if (this.TwCap != TwCap.ICAP_UNITS)
                        this.CurrentValue = rangeCont.CurrentValue;
                }
                else if (container is short[])
                {
                    // A bare short array supplies only the valid values; default and current value
                    // are left untouched.
                    this.SetValidEnums(container as short[]);
                }
                else
                    if (container is EnumContainer)
                    {
                        EnumContainer enumContainer = (EnumContainer)container;
                        // The valid list is stored before CurrentValue is assigned, so IsEnumValid
                        // in the setter tests the new current value against the list just read,
                        // not an older one.
                        this.SetValidEnums(enumContainer.ValidEnums);
                        this.SetDefaultValue(enumContainer.DefaultValue);
                        // The setter may throw when the value is an enum type that is not in the
                        // list just stored.
                        this.CurrentValue = enumContainer.CurrentValue;
                    }
                    else
                    {
                        // try to get the default value
                        if (TwainLib.Twain.DScap(appid, srcds, TwDG.Control, TwDAT.Capability, TwMSG.GetDefault, capability) == TwRC.Success)
                        {
                            // The single value is turned into the capability's enum type below, so
                            // that DefaultValue is typed the same way as CurrentValue.
                            container = capability.GetSval();

                            switch (this.TwCap)
                            {
                                case TwCap.ICAP_COMPRESSION:
                                    // Each case converts the raw value with Convert.ToInt16 and
                                    // casts it to the enum that belongs to this capability;
                                    // capabilities without a case keep the raw object.
                                    this.SetDefaultValue((TwCompression)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_PIXELTYPE:
                                    this.SetDefaultValue((TwPixelType)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_UNITS:
                                    this.SetDefaultValue((TwUnit)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_XFERMECH:
                                    this.SetDefaultValue((TwXfermechType)Convert.ToInt16(container));
                                    break;
                                case TwCap.CAP_SUPPORTEDCAPS:
                                case TwCap.CAP_EXTENDEDCAPS:
                                    // we refuse to store a default value -> why should we want to do this...?
                                    this.SetDefaultValue(null);
                                    break;
                                case TwCap.CAP_DUPLEX:
                                    this.SetDefaultValue((TwDuplex)Convert.ToInt16(container));
                                    break;
                                case TwCap.CAP_JOBCONTROL:
                                    this.SetDefaultValue((TwJobControl)Convert.ToInt16(container));
                                    break;
                                case TwCap.CAP_CLEARBUFFERS:
                                    this.SetDefaultValue((TwClearbuffers)Convert.ToInt16(container));
                                    break;
                                case TwCap.CAP_PRINTER:
                                    this.SetDefaultValue((TwPrinter)Convert.ToInt16(container));
                                    break;
                                case TwCap.CAP_PRINTERMODE:
                                    this.SetDefaultValue((TwPrinterMode)Convert.ToInt16(container));
                                    break;
                                case TwCap.CAP_LANGUAGE:
                                    this.SetDefaultValue((TwLanguage)Convert.ToInt16(container));
                                    break;
                                case TwCap.CAP_FEEDERALIGNMENT:
                                    this.SetDefaultValue((TwFeederAlignment)Convert.ToInt16(container));
                                    break;
                                case TwCap.CAP_FEEDERORDER:
                                    this.SetDefaultValue((TwFeederorder)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_FILTER:
                                    this.SetDefaultValue((TwFilter)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_IMAGEFILEFORMAT:
                                    this.SetDefaultValue((TwImagefileformat)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_LIGHTSOURCE:
                                    this.SetDefaultValue((TwLightSource)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_ORIENTATION:
                                    this.SetDefaultValue((TwOrientation)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_LIGHTPATH:
                                    this.SetDefaultValue((TwLightPath)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_PIXELFLAVOR:
                                case TwCap.ICAP_PIXELFLAVORCODES:
                                    // ICAP_PIXELFLAVORCODES is stored with the same enum type as
                                    // ICAP_PIXELFLAVOR.
                                    this.SetDefaultValue((TwPixelFlavor)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_PLANARCHUNKY:
                                    this.SetDefaultValue((TwPlanarchunky)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_SUPPORTEDSIZES:
                                    this.SetDefaultValue((TwSupportedSize)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_BITORDERCODES:
                                    this.SetDefaultValue((TwBitOrderCodes)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_JPEGPIXELTYPE:
                                    // ICAP_JPEGPIXELTYPE shares the TwPixelType enum with
                                    // ICAP_PIXELTYPE.
                                    this.SetDefaultValue((TwPixelType)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_BITDEPTHREDUCTION:
                                    this.SetDefaultValue((TwBitdepthreduction)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_FLIPROTATION:
                                    this.SetDefaultValue((TwFliprotation)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_SUPPORTEDBARCODETYPES:
                                case TwCap.ICAP_BARCODESEARCHPRIORITIES:
                                    // The barcode search priorities use the same enum as the
                                    // supported barcode types; the patch code pair below is
                                    // handled the same way.
                                    this.SetDefaultValue((TwSupportedBarCodeTypes)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_BARCODESEARCHMODE:
                                    this.SetDefaultValue((TwBarCodeSearchMode)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_SUPPORTEDPATCHCODETYPES:
                                case TwCap.ICAP_PATCHCODESEARCHPRIORITIES:
                                    this.SetDefaultValue((TwSupportedPatchCodeTypes)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_PATCHCODESEARCHMODE:
                                    this.SetDefaultValue((TwPatchCodeSearchMode)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_FLASHUSED2:
                                    this.SetDefaultValue((TwFlashUsed)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_IMAGEFILTER:
                                    this.SetDefaultValue((TwImageFilter)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_NOISEFILTER:
                                    this.SetDefaultValue((TwNoiseFilter)Convert.ToInt16(container));
                                    break;
                                case TwCap.ICAP_OVERSCAN:
                                    this.SetDefaultValue((TwOverscan)Convert.ToInt16(container));
                                    break;
                                case TwCap.ACAP_AUDIOFILEFORMAT:
                                    this.SetDefaultValue((TwAudioFileFormat)Convert.ToInt16(container));
                                    break;
                                case TwCap.ACAP_XFERMECH:
                                    this.SetDefaultValue((TwXfermechType)Convert.ToInt16(container));
                                    break;
                                default:
                                    // Values of capabilities without a case, such as plain
                                    // numbers, are stored exactly as GetSval returned them.
                                    this.SetDefaultValue(container);
                                    break;
                            }
                        }


                        // try to get current value
                        if (TwainLib.Twain.DScap(appid, srcds, TwDG.Control, TwDAT.Capability, TwMSG.GetCurrent, capability) == TwRC.Success)
                        {
                            // Goes through the CurrentValue setter, so an enum-typed value must
                            // pass IsEnumValid and a number must fit the cached limits, or an
                            // exception leaves this method before CanRead is set.
                            container = capability.GetSval();
                            switch (this.TwCap)
                            {
                                case TwCap.ICAP_COMPRESSION:
                                    this.CurrentValue = (TwCompression)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_PIXELTYPE:
                                    this.CurrentValue = (TwPixelType)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_UNITS:
                                    this.CurrentValue = (TwUnit)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_XFERMECH:
                                    this.CurrentValue = (TwXfermechType)Convert.ToInt16(container);
                                    break;
                                case TwCap.CAP_SUPPORTEDCAPS:
                                case TwCap.CAP_EXTENDEDCAPS:
                                    // we refuse to store a current value -> why should we want to do this...?
                                    this.CurrentValue = null;
                                    break;
                                case TwCap.CAP_DUPLEX:
                                    this.CurrentValue = (TwDuplex)Convert.ToInt16(container);
                                    break;
                                case TwCap.CAP_JOBCONTROL:
                                    this.CurrentValue = (TwJobControl)Convert.ToInt16(container);
                                    break;
                                case TwCap.CAP_CLEARBUFFERS:
                                    this.CurrentValue = (TwClearbuffers)Convert.ToInt16(container);
                                    break;
                                case TwCap.CAP_PRINTER:
                                    this.CurrentValue = (TwPrinter)Convert.ToInt16(container);
                                    break;
                                case TwCap.CAP_PRINTERMODE:
                                    this.CurrentValue = (TwPrinterMode)Convert.ToInt16(container);
                                    break;
                                case TwCap.CAP_LANGUAGE:
                                    this.CurrentValue = (TwLanguage)Convert.ToInt16(container);
                                    break;
                                case TwCap.CAP_FEEDERALIGNMENT:
                                    this.CurrentValue = (TwFeederAlignment)Convert.ToInt16(container);
                                    break;
                                case TwCap.CAP_FEEDERORDER:
                                    this.CurrentValue = (TwFeederorder)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_FILTER:
                                    this.CurrentValue = (TwFilter)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_IMAGEFILEFORMAT:
                                    this.CurrentValue = (TwImagefileformat)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_LIGHTSOURCE:
                                    this.CurrentValue = (TwLightSource)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_ORIENTATION:
                                    this.CurrentValue = (TwOrientation)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_LIGHTPATH:
                                    this.CurrentValue = (TwLightPath)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_PIXELFLAVOR:
                                case TwCap.ICAP_PIXELFLAVORCODES:
                                    this.CurrentValue = (TwPixelFlavor)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_PLANARCHUNKY:
                                    this.CurrentValue = (TwPlanarchunky)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_SUPPORTEDSIZES:
                                    this.CurrentValue = (TwSupportedSize)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_BITORDERCODES:
                                    this.CurrentValue = (TwBitOrderCodes)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_JPEGPIXELTYPE:
                                    this.CurrentValue = (TwPixelType)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_BITDEPTHREDUCTION:
                                    this.CurrentValue = (TwBitdepthreduction)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_FLIPROTATION:
                                    this.CurrentValue = (TwFliprotation)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_SUPPORTEDBARCODETYPES:
                                case TwCap.ICAP_BARCODESEARCHPRIORITIES:
                                    this.CurrentValue = (TwSupportedBarCodeTypes)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_BARCODESEARCHMODE:
                                    this.CurrentValue = (TwBarCodeSearchMode)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_SUPPORTEDPATCHCODETYPES:
                                case TwCap.ICAP_PATCHCODESEARCHPRIORITIES:
                                    this.CurrentValue = (TwSupportedPatchCodeTypes)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_PATCHCODESEARCHMODE:
                                    this.CurrentValue = (TwPatchCodeSearchMode)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_FLASHUSED2:
                                    this.CurrentValue = (TwFlashUsed)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_IMAGEFILTER:
                                    this.CurrentValue = (TwImageFilter)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_NOISEFILTER:
                                    this.CurrentValue = (TwNoiseFilter)Convert.ToInt16(container);
                                    break;
                                case TwCap.ICAP_OVERSCAN:
                                    this.CurrentValue = (TwOverscan)Convert.ToInt16(container);
                                    break;
                                case TwCap.ACAP_AUDIOFILEFORMAT:
                                    this.CurrentValue = (TwAudioFileFormat)Convert.ToInt16(container);
                                    break;
                                case TwCap.ACAP_XFERMECH:
                                    this.CurrentValue = (TwXfermechType)Convert.ToInt16(container);
                                    break;
                                default:
                                    // An unconverted numeric value goes through the MinValue and
                                    // MaxValue checks in the setter before it is stored.
                                    this.CurrentValue = container;
                                    break;
                            }
                        }
                    }

                // finally we found out, that we can read this capability
                this.SetCanRead(true);
            }
        }

        /// <summary>
        /// Re-reads the current capability-settings from the current Twain-DataSource
        /// </summary>
        public void Refresh()
        {
            // Uses the identities stored in the shared Twain instance, so it reads from the same
            // data source that Apply writes to.
            TwainLib.Twain twainObj = TwainLib.Twain.GetInstance();
            this.ReadCapability(twainObj.AppID, twainObj.Srcds);
        }

        /// <summary>
        /// Internal setters like this one let ReadCapability and CheckCanWrite change state that
        /// the public properties only expose for reading.
        /// </summary>
        internal void SetCanRead(bool newValue)
        {
            this.canRead = newValue;
        }

        internal void SetCanWrite(bool newValue)
        {
            this.canWrite = newValue;
        }

        /// <summary>
        /// CheckCanWrite is the only caller here; it uses this to swap in an Enum-container
        /// structure.
        /// </summary>
        internal void SetCapability(TwCapability newCapability)
        {
            this.twCapability = newCapability;
        }

        internal void SetDefaultValue(object newValue)
        {
            this.defaultValue = newValue;
        }

        internal void SetMaxValue(object newValue)
        {
            this.maxValue = newValue;
        }

        internal void SetMinValue(object newValue)
        {
            this.minValue = newValue;
        }

        internal void SetStepSize(object newValue)
        {
            this.stepSize = newValue;
        }

        /// <summary>
        /// The array is kept by reference, and IsEnumValid may later replace it.
        /// </summary>
        internal void SetValidEnums(Int16[] valids)
        {
            this.validEnums = valids;
        }

        // Indicates if the capability can be read from the scanner
        public bool CanRead
        {
            // True only after a successful Get in ReadCapability.
            get { return this.canRead; }
        }

        // Indicates if the capability can be modified (written) on the scanner
        public bool CanWrite
        {
            // Worked out by CheckCanWrite and not changed by Apply; a failed Apply leaves it as it
            // is.
            get { return this.canWrite; }
        }

        // The current value of the capability
        public object CurrentValue
        {
            get
            {
                return this.currentValue;
            }

            // Every assignment, including those in ReadCapability, also writes the value into the
            // held TwCapability through SetSval, so the structure sent by Apply and CheckCanWrite
            // matches it.
            set
            {
                // important: for some properties, this setting of a new value is taken to modify the TwCapability -> SetSval.

                // exclude certain properties from writing.
                if ((this.twCap == TwCap.CAP_SUPPORTEDCAPS || this.twCap == TwCap.CAP_EXTENDEDCAPS) || ( value == null))
                    return;

                // determine the type
                Type typ = value.GetType();
                // Checks for enum types, whose direct base type is System.Enum; every other value,
                // such as a number, goes to the range check below.
                if (typ.BaseType != null && typ.BaseType == typeof(Enum))
                {
                    // The enum value is passed as an Int16 both to IsEnumValid and to SetSval.
                    if (!this.IsEnumValid((Int16)value))
                        throw new Exception(string.Format("Value {0} for the Capability {1} is not supported by the current Twain-DataSource", value, friendlyName));

                    // The enum is written into the structure as its Int16 number, while
                    // currentValue keeps the typed enum value.
                    TwCapability.SetSval(TwType, (Int16)value); // if we want to set a new value for an enum property, we have to cast the value to Int16 (=Integer16)
                    this.currentValue = value;
                    return;

                }
                else
                {
                    // Both bounds are compared after converting to float. Example: with MinValue
                    // 50 and MaxValue 600, the value 1200 throws the MaxValue exception below and
                    // the cache keeps its old value; StepSize is not checked.
                    if (this.minValue != null && Convert.ToSingle(value) < Convert.ToSingle(this.minValue))
                        throw new Exception(string.Format("Value {0} for the Capability {1} can not be smaller than the supported MinValue", value, friendlyName));

                    // Only reached when the value is at least MinValue, or when no MinValue was
                    // read.
                    if (this.maxValue != null && Convert.ToSingle(value) > Convert.ToSingle(this.maxValue))
                        throw new Exception(string.Format("Value {0} for the Capability {1} can not be larger than the supported MaxValue", value, friendlyName));

                    // Stored only after both bounds pass, so a rejected value leaves neither the
                    // structure nor currentValue changed.
                    TwCapability.SetSval(TwType, value);
                    this.currentValue = value;

                }


            }
        }

        // The (device) default value for the capability
        public object DefaultValue
        {
            // Null until a range or enum container or a successful GetDefault supplies it, and
            // always null for CAP_SUPPORTEDCAPS and CAP_EXTENDEDCAPS after a one-value read.
            get { return this.defaultValue; }
        }

        // Description of the capability
        public string Description
        {
            get { return this.description; }
        }

        // friendly name of the capability
        public string FriendlyName
        {
            get { return this.friendlyName; }
        }

        // number for internal use of the capability class
        public int InternalNumber
        {
            get { return this.internalNumber; }
        }

        // the maximum supported value for this capability
        public object MaxValue
        {
            // Only a range container fills this; for enum and one-value capabilities it stays
            // null.
            get { return this.maxValue; }
        }

        // the minimum supported value for this capability
        public object MinValue
        {
            get { return this.minValue; }
        }

        // stepsize between minimum and maximum
        public object StepSize
        {
            // Filled from the range container like the limits; the setter does not use it.
            get { return this.stepSize; }
        }

        // the capability, the scanner supports
        public TwCap TwCap
        {
            get { return this.twCap; }
        }

        // the TWAIN internal structure for the capability
        public TwCapability TwCapability
        {
            // Can refer to a different structure after CheckCanWrite has switched it to the Enum
            // container form.
            get { return this.twCapability; }
        }

        // the supported container types for query operations
        public TwContainerType[] TwContainerTypesGet
        {
            get { return this.twContainerTypesGet; }
        }

        // the supported container types for set operations
        public TwContainerType[] TwContainerTypesSet
        {
            // CheckCanWrite sends no Set when this array is empty, so such a capability is always
            // reported as read-only.
            get { return this.twContainerTypesSet; }
        }

        // the internal twain type of a capability
        public TwType TwType
        {
            get { return this.twType; }
        }

        // a collection of values, this capability can be set to
        public Int16[] ValidEnums
        {
            // Null unless an enum container or short array was read, and IsEnumValid may narrow it
            // to a single value.
            get { return this.validEnums; }
        }


    }
}
