namespace Solrotia.MIPPluginCommons.Licence
{
    /// <summary>
    /// The fingerprint utility that a LicenceValidator is given; no caller reads a member of it.
    /// </summary>
    public class MilestoneFingerprintUtil
    {
    }
}
