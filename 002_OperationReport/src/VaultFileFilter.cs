/*
 * Defines a callback taking a vault file, change kind and timestamp, plus a filter enum.
 */
using System;
using System.IO;

namespace FendeVel.BlueFusionPP
{
    public delegate void VaultFileEventHandler (VaultFile vf, WatcherChangeTypes wct, DateTime dt);
    public enum VaultFileFilter {
        LocaleUp,
        LocaleOnly,
        NoFilter
    }  
}
