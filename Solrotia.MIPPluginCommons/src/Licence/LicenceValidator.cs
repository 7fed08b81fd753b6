using System;

namespace Solrotia.MIPPluginCommons.Licence
{
    /// <summary>
    /// Holds the licence that a plug-in asks for: the plug-in's type, the fingerprint utility of
    /// this machine, the plug-in's id and the licence's name, until Destroy() lets them go.
    /// </summary>
    public class LicenceValidator
    {
        public Type PluginType { get; private set; }

        public MilestoneFingerprintUtil FingerprintUtil { get; private set; }

        public Guid PluginId { get; private set; }

        public string LicenceName { get; private set; }

        public LicenceValidator(Type pluginType, MilestoneFingerprintUtil fingerprintUtil, Guid pluginId, string licenceName)
        {
            PluginType = pluginType;
            FingerprintUtil = fingerprintUtil;
            PluginId = pluginId;
            LicenceName = licenceName;
        }

        public void Destroy()
        {
            PluginType = null;
            FingerprintUtil = null;
            PluginId = Guid.Empty;
            LicenceName = null;
        }
    }
}
