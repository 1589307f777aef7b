/*
 * Stores a registration name and product key as encrypted JSON in a shared application data folder
 * and decides whether that pair forms a valid licence. saveLicenceData writes the pair, and
 * loadLicenceData reads it back into the static lastChecked fields. Both use the same
 * DataEncryptor built from GetDK() and DI, so the key and IV must stay identical between the two.
 * isLicenceValid() caches its verdict in lastCheckResult. It reloads the file and re-checks only
 * while licenceDataLoaded is still false.
 */
using jnm2.TypographicFonts;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace BelraFen
{
    public static class LicenceChecker
    {

        /// <summary>
        /// Returns the folder given by the CommonApplicationData object, with "licence.data"
        /// appended when withFileName is true.
        /// </summary>
        internal static string dataPath(bool withFileName)
        {
            var dataFolder = new CommonApplicationData("Dralaria", "BelraFen", true);

            var result = dataFolder.ApplicationFolderPath;
            if (withFileName)
            {
                result = Path.Combine(result, "licence.data");
            }
            return result;
        }

        /// <summary>
        /// Takes the MAC of the first IP-enabled adapter in enumeration order, or returns an empty
        /// string if no adapter is IP-enabled.
        /// </summary>
        public static string GetMACAddress()
        {
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            string MacAddress = string.Empty;
            foreach (ManagementObject mo in moc)
            {
                if (MacAddress == string.Empty)  // only return MAC Address from first card
                {
                    if ((bool)mo["IPEnabled"] == true) MacAddress = mo["MacAddress"].ToString();
                }
                // Every management object is disposed, including those after the match has already
                // been found.
                mo.Dispose();
            }
            return MacAddress;
        }

        static byte[] DI = new byte[]{0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};
        static byte[] DKD = new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        static byte[] DK = null;

        /// <summary>
        /// Substitutes DKD whenever DK is null or shorter than 24 bytes, so callers always get at
        /// least 24 bytes.
        /// </summary>
        public static byte[] GetDK()
        {
            if (DK == null || DK.Length < 24) DK = DKD;
            return DK;
        }

        #region stuff for checking license

        /// <summary>
        /// Failures while creating the folder, encrypting or writing are swallowed, and the cached
        /// check still runs afterwards. licenceDataLoaded is not set here, so a later
        /// isLicenceValid() call still reads the file first.
        /// </summary>
        internal static void saveLicenceData(string regName, string productKey)
        {
            var p = new Dictionary<string, string>();
            p["regName"] = regName;
            p["productKey"] = productKey;
            try
            {
                Directory.CreateDirectory(dataPath(false));
                var cipherText = new DataEncryptor(GetDK(), DI).EncryptString(Newtonsoft.Json.JsonConvert.SerializeObject(p));
                File.WriteAllText(dataPath(true), cipherText);
            }
            catch
            {

            }

            // Re-verifies only when the name or key differs from the cached pair, so saving an
            // identical pair keeps the previous lastCheckResult.
            if (regName != lastCheckedRegName || productKey != lastCheckedProductKey)
            {
                lastCheckedRegName = regName;
                lastCheckedProductKey = productKey;
                lastCheckResult = isLicenceValid(lastCheckedRegName, lastCheckedProductKey);
            }
        }

        public static string lastCheckedProductKey = "";
        public static string lastCheckedRegName = "";
        static bool lastCheckResult = false;
        static bool licenceDataLoaded = false;
        /// <summary>
        /// On any failure, such as a missing file, a decryption or JSON error, or a missing
        /// dictionary entry, the previous lastChecked values are kept and licenceDataLoaded stays
        /// false. Because of this, every later isLicenceValid() call retries the load.
        /// </summary>
        internal static void loadLicenceData()
        {
            GetMACAddress();
            try
            {
                var cipherText = File.ReadAllText(dataPath(true));
                var jsonText = new DataEncryptor(GetDK(), DI).DecryptString(cipherText);
                var p = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonText);
                lastCheckedRegName = p["regName"];
                lastCheckedProductKey = p["productKey"];
                licenceDataLoaded = true;
            }
            catch
            {
            }


        }

        internal static bool isLicenceValid()
        {
            if (!licenceDataLoaded)
            {
                // Prints the name of each installed family that has a SemiBold, ExtraBold or Black
                // face and at least two Regular or Bold faces. Each name is printed once, when the
                // second such face is counted.
                foreach (TypographicFontFamily fam in TypographicFontFamily.InstalledFamilies)
                {
                    bool hasBlackFonts = false;
                    foreach (var fat in fam.Fonts)
                    {
                        if (fat.Weight == TypographicFontWeight.Black || fat.Weight == TypographicFontWeight.ExtraBold || fat.Weight == TypographicFontWeight.SemiBold)
                        {
                            hasBlackFonts = true;
                        }
                    }
                    if (hasBlackFonts)
                    {
                        int matchCount = 0;
                        foreach (var fat in fam.Fonts)
                        {
                            if (fat.Weight == TypographicFontWeight.Bold || fat.Weight == TypographicFontWeight.Regular)
                            {
                                matchCount++;
                                if (matchCount == 2)
                                {
                                    Console.WriteLine(fam.Name);
                                }
                            }
                        }
                    }
                }

                loadLicenceData();
                lastCheckResult = isLicenceValid(lastCheckedRegName, lastCheckedProductKey);
             }
            return lastCheckResult;
        }

        /// <summary>
        /// Tries seven salted variants, i from 0 to 6, giving prefixes "00", "13", and so on up to
        /// "78". A SHA1 digest is 20 bytes, which is 28 Base64 characters; appending the second
        /// half gives 42. Keeping every other character leaves 21, of which characters 1 to 16 are
        /// upper-cased. The check is case-sensitive, so productKey must be exactly that
        /// 16-character upper-case form.
        /// </summary>
        internal static bool isLicenceValid(string regName, string productKey)
        {
            bool result = false;
            int majorVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductMajorPart;
            string surpriseWord = "TelrafenAddIn";
            for (int i=0;i<7;i++){
                var customerRec = string.Format("{0:d2}{1:d2}{2}{3}{4}", i*13, majorVersion, surpriseWord, "Telrafen", regName);
                var hash = System.Convert.ToBase64String(new SHA1CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes(customerRec)));
                hash = hash + hash.Substring(hash.Length / 2);

                var skippy = "";
                for (int si = 0; si < hash.Length; si += 2) { skippy += hash[si]; }
                hash = skippy.Substring(1, 16).ToUpper();

                hash = hash.Replace('0', '9');
                hash = hash.Replace('I', '2');
                hash = hash.Replace('+', '7');
                hash = hash.Replace('/', '3');

                if (hash.Equals(productKey))
                {
                    result = true;
                    break;
                }
            }
            
            return result;
        }

        #endregion
    }
}
