/*
 * Defines the two persisted settings, IpAddress and AutoLoadFile, stored in PiggybackControl.cfg
 * under Paths.ZenbeTroHomeDir; AutoLoadFile defaults to empty.
 */
using PWLib;
using PWLib.Config;

namespace PiggybackControl
{
    class PiggybackSettings : SettingsGroup
    {
        public readonly Setting<string> IpAddress;
        public readonly Setting<string> AutoLoadFile ;
        
        public PiggybackSettings()
        {
            base.DefaultFilename = "PiggybackControl.cfg";
            base.DefaultDirectory = Paths.ZenbeTroHomeDir;

            this.Add(ref IpAddress, "IpAddress", "192.168.10.43");
            this.Add(ref AutoLoadFile, "AutoLoadFile", "");

        }
    }
}
