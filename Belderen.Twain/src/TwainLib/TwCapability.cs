/*
 * Wraps one capability request: a capability code, a container type code, and a global memory
 * handle that holds the container's bytes. The constructors either leave the handle unallocated or
 * allocate a 6-byte one-value block; the three-argument constructor also fills that block in.
 * SetSval and GetSval each lock the handle, pick a byte layout from ConType, read or write at
 * fixed offsets, then unlock. The one-value layout puts the type tag at 0 and the value at 2. The
 * enum layout puts the count at 2, the current index at 6, the default index at 10 and the items
 * from 14. The range layout puts min, max, step, default and current at 2, 6, 10, 14 and 18.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Belderen.Twain.TwainLib
{
    /// <summary>
    /// This class encapsulates the TW_CAPABILITY data structure. The data structure consists of a capability information 
    /// field (TW_UINT16), a container type field (TW_UINT16), and a handle to the actual data (TW_MEMREF) container.
    /// </summary>
    /// <remarks>
    /// TW_CAPABILITY might be used as a return value such as in a MSG_GETCURRENT or a MSG_GETDEFAULT operation. 
    /// When it is being returned, the Twain source is responsible for allocating memory for the container. 
    /// The application is responsible for freeing this memory. 
    /// The Twain protocol also allows a handle to an existing a container to be specified as an input 
    /// parameter to the Twain source's Set operation family (e.g. MSG_SET et al). 
    /// However, in this samples only MSG_GETDEFAULT, MSG_GETCURRENT, and MSG_SET operations are supported 
    /// so this usage of the structure member is not appropriate.
    /// </remarks>
    /// 

    [StructLayout(LayoutKind.Sequential, Pack = 2)]

    public class TwCapability
    {
        #region Fields

        /// <summary>
        /// This field contains a capability to be set or queried.
        /// </summary>
        public short Cap;
        /// <summary>
        /// Container type code that SetSval and GetSval switch on to choose a byte layout; it is -1
        /// when only a capability was given.
        /// </summary>
        public short ConType;

        /// <summary>
        /// Global memory handle to the container block; it stays zero until a constructor allocates
        /// it, and the finalizer frees it when it is nonzero.
        /// </summary>
        public IntPtr Handle;
        /// <summary>
        /// Holds the last object passed to SetSval, assigned only when no case throws; GetSval
        /// never reads it and always decodes the memory.
        /// </summary>
        public object sval; // Our Helper - only valid for outgoing values from Set..etc
        #endregion

        /// <summary>
        /// Constructor that sets up encapsulated TW_CAPABILITY data structure with capability and containter types set.
        /// </summary>
        /// <param name="cap">Capability information field.</param>
        
        public TwCapability(TwCap cap)
        {
            // No memory is allocated here, so Handle stays zero, and ConType -1 matches no
            // container case in SetSval or GetSval.
            Cap = (short)cap;
            ConType = -1;
        }
        /// <summary>
        /// Internal constructor that records the container type but allocates the same 6-byte block
        /// whatever type is passed.
        /// </summary>
        internal TwCapability(TwCap cap, TwContainerType containerType)
        {
            Cap = (short)cap;

            ConType = (short)containerType;

            // Six bytes is a two-byte type tag followed by a four-byte value, which is the
            // one-value layout.
            Handle = Twain.GlobalAlloc(0x42, 6);  // Moveable and zeroed
        }


        /// <summary>
        /// Builds a ready one-value container, so GetSval can read the value back as soon as the
        /// object exists.
        /// </summary>
        public TwCapability(TwCap cap, short sval, TwType type)
        {
            Cap = (short)cap;
            ConType = (short)TwContainerType.One;

            // The same 6-byte block as the internal constructor: type tag at offset 0, value at
            // offset 2.
            Handle = Twain.GlobalAlloc(0x42, 6);
            IntPtr tmp = Twain.GlobalLock(Handle);
            Marshal.WriteInt16(tmp, 0, (short)type);
            // The short is widened to 32 bits so all four value bytes are set; for example -1
            // fills offsets 2 to 5 with the four bytes of Int32 -1.
            Marshal.WriteInt32(tmp, 2, sval);
            // The block is unlocked only after both writes, so the pointer from GlobalLock is used
            // only while the lock is held.
            Twain.GlobalUnlock(Handle);

        }

        /// <summary>
        /// Finalizer frees the block when the object is collected; no other method here frees
        /// Handle, so it is freed at most once per object.
        /// </summary>
        ~TwCapability()
        {
            if (Handle != IntPtr.Zero)
                Twain.GlobalFree(Handle);
        }

        #region Handle Read / Write Container Specific methods

        #region IntPtr Reading (surprised these are not there in .Net, they exist for writes...

        /// <summary>
        /// The private helpers wrap Marshal calls at a byte offset from the locked pointer; the
        /// offset is a short, so it must stay at or below 32767.
        /// </summary>
        private byte ReadInt8(IntPtr intPtr, short offset)
        {
            return Marshal.ReadByte(intPtr, offset);
        }
        private void WriteInt8(IntPtr intPtr, short offset, byte val)
        {
            Marshal.WriteByte(intPtr, offset, val);
        }

        /// <summary>
        /// Reinterprets the stored bits without a range check; for example a stored -1 reads as
        /// 65535.
        /// </summary>
        private ushort ReadUInt16(IntPtr intPtr, short offset)
        {
            return (ushort)Marshal.ReadInt16(intPtr, offset);
        }
        private short ReadInt16(IntPtr intPtr, short offset)
        {
            return Marshal.ReadInt16(intPtr, offset);
        }
        private void WriteInt16(IntPtr intPtr, short offset,short val)
        {
             Marshal.WriteInt16(intPtr, offset,val);
        }

        private uint ReadUInt32(IntPtr intPtr, short offset)
        {
            return (uint)Marshal.ReadInt32(intPtr, offset);
        }
        private int ReadInt32(IntPtr intPtr, short offset)
        {
            return Marshal.ReadInt32(intPtr, offset);
        }

        private void WriteInt32(IntPtr intPtr, short offset, int val)
        {
            Marshal.WriteInt32(intPtr, offset, val);
        }
        /// <summary>
        /// Read a bool from marshaled memory into local form
        /// </summary>
        private bool ReadBool(IntPtr intPtr, short offset)
        {
            // Reads a single byte and treats only the value 1 as true, so a stored 2 reads as
            // false.
            return (Marshal.ReadByte(intPtr, offset) == 1) ? true : false;
        }
        private void WriteBool(IntPtr intPtr, short offset, bool val)
        {
            // Writes one byte, 1 or 0, and leaves the bytes after it unchanged.
            if (val)
                Marshal.WriteByte(intPtr, offset, 1);
            else
                Marshal.WriteByte(intPtr, offset, 0);
        }
        /// <summary>
        /// The whole part is read as signed 16 bits at offset and the fraction as unsigned 16 bits
        /// at offset+2; TwFix32.ToFloat combines them into a float.
        /// </summary>
        private float ReadFix32(IntPtr intPtr, short offset)
        {
            var fix32 = new TwFix32();
            fix32.Whole = Marshal.ReadInt16(intPtr, offset);
            fix32.Frac = (ushort)Marshal.ReadInt16(intPtr,offset+2);

            return fix32.ToFloat();
        }
        /// <summary>
        /// Splits the float through TwFix32.FromFloat, then writes the whole part and the fraction
        /// as two adjacent 16-bit values.
        /// </summary>
        private void WriteFix32(IntPtr intPtr, short offset, float val)
        {
            var fix32 = new TwFix32();
            fix32.FromFloat(val);

            Marshal.WriteInt16(intPtr, offset, fix32.Whole);
            Marshal.WriteInt16(intPtr, offset+2, (short)fix32.Frac);
            
        }

        /// <summary>
        /// FrameContainer.FromIntPtr decides the frame's byte layout; GetSval steps frames 16 bytes
        /// apart.
        /// </summary>
        private FrameContainer ReadFrame(IntPtr intPtr, short offset)
        {
            var frame = new FrameContainer();
            frame.FromIntPtr(intPtr, offset);
            return frame;
        }
        private void WriteFrame(IntPtr intPtr, short offset, FrameContainer val)
        {
            val.ToIntPtr(intPtr, offset);
        }
  
        /// <summary>
        /// The container holds a pointer at offset, not the characters, and the pointed-to data is
        /// read as a BSTR.
        /// </summary>
        private String ReadString(IntPtr intPtr, short offset)
        {
            return Marshal.PtrToStringBSTR(Marshal.ReadIntPtr(intPtr, offset));
        }

        /// <summary>
        /// Truncates to 32 characters and appends a null character, so a 40-character input becomes
        /// 33 characters. The code then allocates a BSTR and stores only its pointer at offset;
        /// this class never frees that BSTR.
        /// </summary>
        private void WriteStr32(IntPtr intPtr, short offset, String val)
        {
            IntPtr tmp = Marshal.StringToBSTR((val.Length > 32 ? val.Substring(0, 32) : val) + "\0");
            Marshal.WriteIntPtr(intPtr, offset, tmp);
        }
        /// <summary>
        /// Same pattern as WriteStr32 with a 64-character limit; the later Write helpers differ
        /// only in their limits of 128, 255, 512 and 1024.
        /// </summary>
        private void WriteStr64(IntPtr intPtr, short offset, String val)
        {
            IntPtr tmp = Marshal.StringToBSTR((val.Length > 64 ? val.Substring(0, 64) : val) + "\0");
            Marshal.WriteIntPtr(intPtr, offset, tmp);
        }
        private void WriteStr128(IntPtr intPtr, short offset, String val)
        {
            IntPtr tmp = Marshal.StringToBSTR((val.Length > 128 ? val.Substring(0, 128) : val) + "\0");
            Marshal.WriteIntPtr(intPtr, offset, tmp);
        }
        private void WriteStr255(IntPtr intPtr, short offset, String val)
        {
            IntPtr tmp = Marshal.StringToBSTR((val.Length > 255 ? val.Substring(0, 255) : val) + "\0");
            Marshal.WriteIntPtr(intPtr, offset, tmp);
        }
        private void WriteStr512(IntPtr intPtr, short offset, String val)
        {
            IntPtr tmp = Marshal.StringToBSTR((val.Length > 512 ? val.Substring(0, 512) : val) + "\0");
            Marshal.WriteIntPtr(intPtr, offset, tmp);
        }
        private void WriteStr1024(IntPtr intPtr, short offset, String val)
        {
            IntPtr tmp = Marshal.StringToBSTR((val.Length > 1024 ? val.Substring(0, 1024) : val) + "\0");
            Marshal.WriteIntPtr(intPtr, offset, tmp);
        }

        #endregion

        /// <summary>
        /// Locks the handle, writes sval into the layout chosen by ConType, unlocks, and caches
        /// sval. typeOfValue chooses the encoding, and in the one-value case it also becomes the
        /// stored type tag.
        /// </summary>
        public void SetSval(TwType typeOfValue, Object sval)
        {
            // Ok here's the messy bit, lock the memory and change it according to the container type
            var hmem = Twain.GlobalLock(Handle);
            // The layout comes from ConType, not from the type tag in memory, so ConType must
            // match what the block actually holds.
            switch (ConType)
            {
                case (short)TwContainerType.Enum:
                    // Enum layout: the item count is a 32-bit value at offset 2.
                    var numberOfValues = ReadInt32(hmem, 2);
                    // Only 16-bit and Fix32 enums can be set; any other type throws before memory
                    // is changed.
                    switch (typeOfValue)
                    {
                        case TwType.Int16:
                        case TwType.UInt16:
                        case TwType.Fix32:
                            break;
                        default:
                            throw new System.NotImplementedException("TwType not implemented");
                    }

                    // Seems to be the best way to go here - compare values in the enum unmarshaled against the value we want to set
                    var enums = new EnumContainer();
                    // Collects each item as it is read, but only up to the first match because the
                    // loop stops there.
                    var values = new short[numberOfValues];
                    var fix32Value = new TwFix32();
                    // fix32Value is built for every type but is compared only when typeOfValue is
                    // Fix32, so both sides of that comparison go through the same TwFix32
                    // conversion.
                    fix32Value.FromFloat(Convert.ToSingle(sval));
                    for (int i = 0; i < numberOfValues; i++)
                    {
                        // Fix32 items are four bytes apart and compared whole and fraction, the
                        // others two. If no item equals the requested value, the current index
                        // stays as it was.
                        values[i] = ReadInt16(hmem, (short)(14 + i * (typeOfValue == TwType.Fix32 ? 4 : 2)));
                        // For example, items 100, 200 and 300 sit at offsets 14, 16 and 18; a
                        // requested 200 matches at i = 1, so the current index becomes 1.
                        if (typeOfValue == TwType.Fix32 ? ReadFix32(hmem, (short)(14 + i * 4)) == fix32Value.ToFloat() : values[i] == Convert.ToInt16(sval))
                        {
                            // The current index at offset 6 is written as four bytes; the default
                            // index at offset 10 and the items are left unchanged.
                            Marshal.WriteInt32(hmem, 6, (short)i); 
                            break;
                        }
                        
                    }
                    break;

                case (short)TwContainerType.One:
                    // A type with no case here leaves memory unchanged, yet sval is still cached
                    // after the switch.
                    switch (typeOfValue)
                    {
                        case TwType.Int16:
                        case TwType.UInt16:
                            ConType = (short)TwContainerType.One; // Probably already TwConatiner.One
                            // The 32-bit value at offset 2 is written in full, so this case covers
                            // both signed and unsigned 16-bit requests, each tagged as itself.
                            Marshal.WriteInt16(hmem, 0, (short)typeOfValue); // What we wish to write, in this case, a 16 bit int
                            // Convert.ToInt32 throws OverflowException when sval lies outside the
                            // Int32 range; 300, for example, is stored as the four bytes of 300.
                            Marshal.WriteInt32(hmem, 2, Convert.ToInt32(sval));
                            break;
                        // Int32 and UInt32 carry their full 32-bit value.
                        case TwType.Int32:
                        case TwType.UInt32:
                            ConType = (short)TwContainerType.One; // Probably already TwConatiner.One
                            // 32-bit requests are tagged as themselves; the full four bytes at
                            // offset 2 carry the value.
                            Marshal.WriteInt16(hmem, 0, (short)typeOfValue); // What we wish to write, in this case, a 32 bit int
                            // A UInt32 above Int32.MaxValue makes Convert.ToInt32 throw
                            // OverflowException, so those values cannot be set through this path.
                            Marshal.WriteInt32(hmem, 2, Convert.ToInt32(sval));
                            break;

                        case TwType.Bool:
                            ConType = (short)TwContainerType.One; // Probably already TwConatiner.One
                            Marshal.WriteInt16(hmem, 0, (short)TwType.Bool); // What we wish to write, in this case, a bool
                            // sval is unboxed directly, so it must be a boxed bool or an
                            // InvalidCastException is thrown; true is stored as 1 and false as 0
                            // in all four value bytes.
                            if ((bool)sval == true)
                            {
                                Marshal.WriteInt32(hmem, 2, 1); // Internal guts
                            }
                            else
                                Marshal.WriteInt32(hmem, 2, 0); // Internal guts
                            break;
                        case TwType.Fix32:
                            var fix32 = new TwFix32();
                            // Any value that Convert.ToSingle accepts can be passed, and it is
                            // converted to Fix32 form before the tag is written.
                            fix32.FromFloat(Convert.ToSingle(sval));

                            ConType = (short)TwContainerType.One; // Probably already TwConatiner.One
                            // Fix32 requests are tagged as Fix32; the four value bytes at offsets
                            // 2 to 5 hold the whole and fractional parts.
                            Marshal.WriteInt16(hmem, 0, (short)TwType.Fix32); // What we wish to write, in this case, a Fix32
                            Marshal.WriteInt16(hmem, 2, fix32.Whole); 
                            Marshal.WriteInt16(hmem, 4,(short)fix32.Frac); 

                            break;
                    }
                    break;
                // Only the current value at offset 18 is written; min, max, step and default are
                // left unchanged, and the value is not checked against them.
                case (short)TwContainerType.Range: // writes the current value
                    switch (typeOfValue)
                    {
                        case TwType.Int8:
                        case TwType.UInt8:
                            // Writes a single byte at offset 18 and leaves the three bytes after
                            // it as they were.
                            WriteInt8(hmem, 18, Convert.ToByte(sval));
                            break;
                        case TwType.Int16:
                        case TwType.UInt16:
                            WriteInt16(hmem, 18, Convert.ToInt16(sval));
                            break;
                        case TwType.Int32:
                        case TwType.UInt32:
                            WriteInt32(hmem, 18, Convert.ToInt32(sval));
                            break;
                        case TwType.Bool:
                            // sval must be a boxed short here, so a boxed bool or int throws
                            // InvalidCastException; 1 is stored as true and anything else as
                            // false.
                            if ((short)sval == 1)
                            {
                                WriteBool(hmem, 18, true);
                            }
                            else
                                WriteBool(hmem, 18, false);
                            break;
                        case TwType.Fix32:
                            WriteFix32(hmem, 18, Convert.ToSingle(sval));
                            break;
                        case TwType.Frame:
                            // sval must be a FrameContainer, and FrameContainer.ToIntPtr lays out
                            // its bytes from offset 18.
                            WriteFrame(hmem, 18, (FrameContainer)sval);
                            break;
                        case TwType.Str32:
                            // String types store at offset 18 a pointer to a newly allocated,
                            // truncated BSTR, not the characters themselves.
                            WriteStr32(hmem, 18, Convert.ToString(sval));
                            break;
                        case TwType.Str64:
                            WriteStr64(hmem, 18, Convert.ToString(sval));
                            break;
                        case TwType.Str128:
                            WriteStr128(hmem, 18, Convert.ToString(sval));
                            break;
                        case TwType.Str255:
                            WriteStr255(hmem, 18, Convert.ToString(sval));
                            break;
                        case TwType.Str1024:
                            WriteStr1024(hmem, 18, Convert.ToString(sval));
                            break;
                        case TwType.Str512:
                            WriteStr512(hmem, 18, Convert.ToString(sval));
                            break;

                        default:
                            throw new System.NotImplementedException("TwType not implemented");
                    }
                    break;

                // Array and any other container type cannot be set; the message names the value
                // type, container and capability to show which request failed.
                default:
                    throw new System.NotImplementedException(String.Format("TwType{0} not implemented on ContainerType{1} error setting {2}",
                        typeOfValue.ToString(),((TwContainerType)ConType).ToString(),((TwCap)Cap).ToString()));
            }
            // Unlocks before caching sval, so the cached value reflects a write that completed.
            Twain.GlobalUnlock(Handle);
            this.sval = sval;
        }

        /// <summary>
        /// Decodes the locked block into a managed value. Depending on the container and type tag,
        /// it returns an array, an EnumContainer, a boxed scalar, a RangeContainer or null.
        /// </summary>
        public Object GetSval()
        {
            // Could be an array, an enumerartion (pointer) or a default value at offset 2
            var hmem = Twain.GlobalLock(Handle);
            TwContainerType ct = (TwContainerType)ConType;
            // The type tag is read at offset 0 before the container is known, because every layout
            // handled here starts with it.
            TwType typeOfValue = (TwType)Marshal.ReadInt16(hmem, 0);
            Object rValue;
            int numberOfValues;
            switch (ct)
            {          
                case TwContainerType.Array:
                    // Array layout: item type at 0, count at 2, and items from 6. Numbers and
                    // frames are stepped by their own size, strings at two bytes.
                    numberOfValues = ReadInt32(hmem, 2);
                    switch (typeOfValue)
                    {
                        case TwType.Int8:
                        case TwType.UInt8:
                            // Int8 and UInt8 both come back as byte[]; for example a count of 3
                            // reads the bytes at offsets 6, 7 and 8.
                            var vint8 = new byte[numberOfValues];
                            for (int i = 0; i < numberOfValues; i++)
                                vint8[i] = ReadInt8(hmem, (short)(6+i));
                            rValue = vint8;
                            break;

                        case TwType.Int16:
                        case TwType.UInt16:
                            // Items are two bytes apart, so a count of 2 reads offsets 6 and 8.
                            var vint16 = new short[numberOfValues];
                            for (int i = 0; i < numberOfValues; i++)
                                vint16[i] = ReadInt16(hmem, (short)(6 + i * 2));
                            rValue = vint16;
                            break;

                        case TwType.Int32:
                        case TwType.UInt32:
                            // Signed and unsigned 32-bit arrays are both returned as Int32[], so
                            // UInt32 values above Int32.MaxValue appear negative.
                            var vint32 = new Int32[numberOfValues];
                            for (int i = 0; i < numberOfValues; i++)
                                vint32[i] = ReadInt32(hmem, (short)(6 + i * 4));
                            rValue = vint32;
                            break;

                        case TwType.Bool:
                            var vbool = new bool[numberOfValues];
                            for (int i = 0; i < numberOfValues; i++)
                                vbool[i] = ReadBool(hmem, (short)(6 + i * 2)); 
                            rValue = vbool;
                            break;
                        case TwType.Fix32:
                            var vfix32 = new float[numberOfValues];
                            for (int i = 0; i < numberOfValues; i++)
                                vfix32[i] = ReadFix32(hmem, (short)(6 + i * 4));
                            rValue = vfix32;
                            break;
                        case TwType.Frame:
                            var vframe = new FrameContainer[numberOfValues];
                            // Frames are 16 bytes apart, so the second frame starts at offset 22.
                            for (int i = 0; i < numberOfValues; i++)
                                vframe[i] = ReadFrame(hmem, (short)(6 + i * 16));
                            rValue = vframe;
                            break;

                        case TwType.Str32:
                        case TwType.Str64:
                        case TwType.Str128:
                        case TwType.Str255:
                        case TwType.Str1024:
                        case TwType.Str512:
                            var vstrs = new string[numberOfValues];
                            for (int i = 0; i < numberOfValues; i++)
                                vstrs[i] = ReadString(hmem, (short)(6 + i * 2));
                            rValue = vstrs;
                            break;
                        default:
                            throw new System.NotImplementedException("TwType not implemented");
                    }
                    break;

                // Enum layout: the current index at offset 6 and the default index at offset 10
                // point into items that start at offset 14.
                case TwContainerType.Enum:
                    numberOfValues = ReadInt32(hmem, 2); // 2 Bytes
                    switch (typeOfValue)
                    {
                        case TwType.Int16:
                        case TwType.UInt16:
                            var vent16 = new EnumContainer(); var int16s = new Int16[numberOfValues];
                            for (int i = 0; i < numberOfValues; i++)
                                int16s[i] = ReadInt16(hmem,(short)(14+i*2));

                            // Both indexes select items from the array just read; for example
                            // items 50, 75 and 100 with a current index of 2 give 100. An index at
                            // or past the count throws IndexOutOfRangeException.
                            vent16.CurrentValue = int16s[ReadInt32(hmem,6)];
                            vent16.DefaultValue = int16s[ReadInt32(hmem,10)];
                            vent16.ValidEnums = int16s;
                            rValue = vent16;
                            break;

                        case TwType.Int32:
                        case TwType.UInt32:
                            var vent32 = new EnumContainer(); var int32s = new Int16[numberOfValues];
                            for (int i = 0; i < numberOfValues; i++)
                                int32s[i] = (short)ReadInt32(hmem, (short)(14 + i * 4));

                            vent32.CurrentValue = int32s[ReadInt32(hmem, 6)];
                            vent32.DefaultValue = int32s[ReadInt32(hmem, 10)];
                            vent32.ValidEnums = int32s;
                            rValue = vent32;
                            break;

                        case TwType.Fix32:
                            var ventFix32 = new EnumContainer(); var fix32s = new Int16[numberOfValues];
                            for (int i = 0; i < numberOfValues; i++)
                                fix32s[i] = (short)ReadFix32(hmem, (short)(14 + i * 4));

                            ventFix32.CurrentValue = fix32s[ReadInt32(hmem, 6)];
                            ventFix32.DefaultValue = fix32s[ReadInt32(hmem, 10)];
                            ventFix32.ValidEnums = fix32s;
                            rValue = ventFix32;
                            break;

                        case TwType.Frame:
                            // Frame enums fill only Frames; the current and default values and
                            // ValidEnums are left unset.
                            var vent = new EnumContainer(); var frames = new FrameContainer[numberOfValues];
                            for (int i = 0; i < numberOfValues; i++)
                                frames[i] = ReadFrame(hmem, (short)(14+i*16));
                            vent.Frames = frames;
                            rValue = vent;
                            break;

                        default:
                            throw new System.NotImplementedException("TwType not implemented");
                    }
                    break;

                case TwContainerType.One:
                    switch (typeOfValue)
                    {
                        case TwType.Int8:
                        case TwType.UInt8:
                            // The boxed type depends on the tag: Int8 and UInt8 give byte, and
                            // Int16, Int32, UInt16 and UInt32 give short, int, ushort and uint, so
                            // callers must unbox to the matching type.
                            rValue = ReadInt8(hmem, 2);
                            break;
                        case TwType.Int16:
                            rValue = ReadInt16(hmem, 2);
                            break;
                        case TwType.Int32:
                            rValue = ReadInt32(hmem, 2);
                            break;
                        case TwType.UInt16:
                            rValue = ReadUInt16(hmem, 2);
                            break;
                        case TwType.UInt32:
                            rValue = ReadUInt32(hmem, 2);
                            break;

                        case TwType.Bool:
                            rValue = ReadBool(hmem, 2);
                            break;
                        case TwType.Fix32:
                            rValue = ReadFix32(hmem, 2);
                            break;
                        case TwType.Frame:
                            rValue = ReadFrame(hmem, 2);
                            break;
                        case TwType.Str32:
                        case TwType.Str64:
                        case TwType.Str128:
                        case TwType.Str255:
                        case TwType.Str1024:
                        case TwType.Str512:
                            rValue = ReadString(hmem, 2);
                            break;
                        // A tag of 99 returns null without reading the value bytes.
                        case (TwType)99:
                            rValue = null;
                            break;
                        default:
                            throw new System.NotImplementedException("TwType not implemented");
                    }
                    break;
                case TwContainerType.Range:
                    // Range fields are four bytes apart even for 16-bit types, and the 16-bit
                    // cases read the first two bytes of each field.
                    var vrange = new RangeContainer();
                    switch (typeOfValue)
                    {
                        case TwType.Int16:
                        case TwType.UInt16:
                            // For example, an Int16 range of 0 to 100 with step 10 reads min 0 at
                            // offset 2, max 100 at 6, step 10 at 10, then default at 14 and
                            // current at 18.
                            vrange.MinValue = ReadInt16(hmem, 2);
                            vrange.MaxValue = ReadInt16(hmem, 6);
                            vrange.StepSize = ReadInt16(hmem, 10);
                            vrange.DefaultValue = ReadInt16(hmem, 14);
                            vrange.CurrentValue = ReadInt16(hmem, 18);
                            rValue = vrange;
                            break;
                        case TwType.Int32:
                        case TwType.UInt32:
                            vrange.MinValue    = ReadInt32(hmem, 2);
                            vrange.MaxValue    = ReadInt32(hmem, 6);
                            vrange.StepSize    = ReadInt32(hmem, 10);
                            vrange.DefaultValue= ReadInt32(hmem, 14);
                            vrange.CurrentValue= ReadInt32(hmem, 18);
                            rValue = vrange;
                            break;
                        case TwType.Fix32:
                            vrange.MinValue    = ReadFix32(hmem, 2);
                            vrange.MaxValue    = ReadFix32(hmem, 6);
                            vrange.StepSize    = ReadFix32(hmem, 10);
                            vrange.DefaultValue= ReadFix32(hmem, 14);
                            vrange.CurrentValue= ReadFix32(hmem, 18);
                            rValue = vrange;
                            break;
                        // As in the one-value case, a tag of 99 yields null here instead of a
                        // RangeContainer.
                        case (TwType)99:
                            rValue = null;
                            break;
                        default:
                            throw new System.NotImplementedException("Read from TwContainerType.Range with this Type");
                    }
                    break;
                default:
                    // Any container type other than Array, Enum, One and Range throws here.
                    throw new System.NotImplementedException("Read from Containers other than Enum / OneValue / Range");
            }
            // Unlocks before returning, so the returned objects hold only copied values, apart
            // from string pointers that were already converted.
            Twain.GlobalUnlock(Handle);
            return (rValue);
        }
        #endregion
    }
}
