using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Belderen.Twain.TwainLib
{
    /// <summary>
    /// The capabilities the open source supports (CAP_SUPPORTEDCAPS), each read into a
    /// CapabilityHolder with its values and whether it can be read and written.
    /// </summary>
    public class TwCapabilities : List<CapabilityHolder>
    {
        public TwCapabilities(TwIdentity appid, TwIdentity srcds)
        {
            var supported = new TwCapability(TwCap.CAP_SUPPORTEDCAPS);
            if (Twain.DScap(appid, srcds, TwDG.Control, TwDAT.Capability, TwMSG.Get, supported) != TwRC.Success) return;

            foreach (short cap in (short[])supported.GetSval())
            {
                var capability = new TwCapability((TwCap)cap);
                if (Twain.DScap(appid, srcds, TwDG.Control, TwDAT.Capability, TwMSG.Get, capability) != TwRC.Success) continue;
                TwType type = (TwType)Marshal.ReadInt16(Twain.GlobalLock(capability.Handle), 0);
                Twain.GlobalUnlock(capability.Handle);
                var container = (TwContainerType)capability.ConType;
                // Arrays are lists the source reports; they are never set.
                var holder = new CapabilityHolder(Count, (TwCap)cap, ((TwCap)cap).ToString(), string.Format("{0} {1}", container, type),
                    new[] { container }, container == TwContainerType.Array ? new TwContainerType[0] : new[] { container }, capability, type);
                holder.ReadCapability(appid, srcds);
                holder.CheckCanWrite(appid, srcds);
                Add(holder);
            }
        }

        public CapabilityHolder this[TwCap cap]
        {
            get { return Find(holder => holder.TwCap == cap); }
        }

        /// <summary>Sets a writable capability on the source; false if it has none such.</summary>
        public bool Apply(TwCap cap, object value)
        {
            CapabilityHolder holder = this[cap];
            if (holder == null || !holder.CanWrite) return false;
            holder.CurrentValue = value;
            return holder.Apply();
        }
    }
}
