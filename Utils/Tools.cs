/*
 * Static helpers for a reversible text cipher, FTP link parsing and recording file naming. Gauss
 * encodes each input character into two lowercase letters from 'a' to 'p', and Degauss turns such
 * pairs back into characters. Both reset the static key and state fields, then drive them through
 * Assemble, which calls Cod eight times per character. ParseLienFtp, FormatFilePath and
 * ParseExtension catch their own exceptions and report failure through a false return or an empty
 * string.
 */
using System;
using System.Text.RegularExpressions;
namespace SceneNG.Utils
{
    public class Tools
    {
        //fonction de cryptage

        static uint siprot = 0;
        /// <summary>
        /// Cipher state shared by Cod, Assemble, Gauss and Degauss: x1a2 and siprot carry values
        /// from one round to the next, iprot indexes x1a0 within one Assemble pass, cle holds key
        /// bytes at indices 1 to 16 (index 0 is not used), cprot is the current character byte, and
        /// inter collects the XOR of the round results.
        /// </summary>
        static uint x1a2 = 0;
        static uint iprot = 0;
        static uint[] cle = new uint[17];
        static byte cprot = 0;
        static uint inter = 0;
        static uint[] x1a0 = new uint[9];
        static uint res = 0;
        static uint ax = 0;
        static uint bx = 0;
        static uint cx = 0;
        static uint dxprot = 0;
        static uint tmpprot = 0;
        /// <summary>
        /// One mixing round on the word x1a0[iprot]. It swaps values through tmpprot and multiplies
        /// by fixed constants modulo 65536. It then writes the updated word back into x1a0[iprot]
        /// and the chained value into x1a2, leaves ax XOR dxprot in res, and advances iprot to the
        /// next word.
        /// </summary>
        private static void Cod()
        {


            // The round starts from the previous round's chained value x1a2 plus the word index.
            dxprot = (x1a2 + iprot) % 65536;
            ax = x1a0[iprot];
            cx = (346);
            bx = (20021);
            tmpprot = ax;
            ax = siprot;
            siprot = tmpprot;
            tmpprot = ax;
            ax = dxprot;
            dxprot = tmpprot;
            if (ax != 0)
            {
                ax = (ax * bx) % 65536;
            }
            tmpprot = ax;
            ax = cx;
            cx = tmpprot;
            if (ax != 0)
            {
                ax = (ax * siprot) % 65536;
                cx = (ax + cx) % 65536;
            }
            tmpprot = ax;
            ax = siprot;
            siprot = tmpprot;
            ax = (ax * bx) % 65536;
            dxprot = (cx + dxprot) % 65536;
            ax += 1;
            x1a2 = dxprot;
            x1a0[iprot] = ax;

            // The round output that Assemble XORs into inter.
            res = ax ^ dxprot;


            iprot++;
        }

        /// <summary>
        /// Builds the eight words x1a0[0..7] from consecutive key byte pairs, each one XORed with
        /// the word before it, and runs Cod after each. The eight res values are XORed together
        /// into inter. Resetting iprot to 0 lets the next call start again at x1a0[0]. Gauss and
        /// Degauss call it once per character.
        /// </summary>
        private static void Assemble()
        {
            // The first word is key bytes 1 and 2 as high and low byte; with key "AB" that is
            // 65*256+66 = 16706.
            x1a0[0] = (cle[1] * 256 + cle[2]) % 65536;
            Cod();
            inter = res;
            x1a0[1] = x1a0[0] ^ (cle[3] * 256 + cle[4]);
            Cod();
            inter ^= res;
            x1a0[2] = x1a0[1] ^ (cle[5] * 256 + cle[6]);
            Cod();
            inter ^= res;
            x1a0[3] = x1a0[2] ^ (cle[7] * 256 + cle[8]);
            Cod();
            inter ^= res;
            x1a0[4] = x1a0[3] ^ (cle[9] * 256 + cle[10]);
            Cod();
            inter ^= res;
            x1a0[5] = x1a0[4] ^ (cle[11] * 256 + cle[12]);
            Cod();
            inter ^= res;
            x1a0[6] = x1a0[5] ^ (cle[13] * 256 + cle[14]);
            Cod();
            inter ^= res;
            x1a0[7] = x1a0[6] ^ (cle[15] * 256 + cle[16]);
            Cod();
            inter ^= res;
            iprot = 0;
        }
        /// <summary>
        /// Encodes valeur with the key co into outResult and returns its length, which is twice the
        /// input length. For each character, Assemble yields inter, the key bytes are XORed with
        /// the plain byte, and the plain byte XORed with both halves of inter is written as two
        /// letters. Convert.ToByte throws for a character code above 255.
        /// </summary>
        public static int Gauss(string valeur, string co, out string outResult)
        {
            int taille = -1;
            string result = "";
            int i;
            // Clearing the chained state makes each call start from the same point, so Degauss can
            // rebuild the same sequence from the same key.
            siprot = 0;
            x1a2 = 0;
            iprot = 0;

            // conversion de la clé de chiffrement
            for (i = 1; i <= 16; i++)
            {
                // Unused key slots stay zero, so a key shorter than 16 characters is padded with
                // zeros.
                cle[i] = 0;
            }

            string chainetravail = co;
            int longueur = chainetravail.Length;

            if (longueur == 0)
            {
                // An empty key is replaced by this fixed default, and a key longer than 16
                // characters is cut to its first 16.
                chainetravail = "KEY_PLACEHOLDER";
                longueur = chainetravail.Length;
            }
            else if (longueur > 16)
            {
                chainetravail = chainetravail.Substring(0, 16);
                longueur = chainetravail.Length;

            }
            for (i = 1; i <= longueur; i++)
            {
                // Key bytes are the character codes, stored from index 1; key "AB" gives cle[1] =
                // 65 and cle[2] = 66.
                cle[i] = (Convert.ToUInt32(chainetravail[i - 1]));
            }

            chainetravail = valeur;
            longueur = chainetravail.Length;
            for (i = 1; i <= longueur; i++)
            {
                cprot = Convert.ToByte(chainetravail[i - 1]);
                Assemble();
                // Keeps inter within 16 bits before it is split into its high byte inter1 and low
                // byte inter2.
                if (inter > 65535)
                {
                    inter -= 65536;
                }
                uint inter1 = inter / 256;
                uint inter2 = inter % 256;
                uint j;
                for (j = 1; j <= 16; j++)
                {
                    // The key is changed by the plain byte before that byte is encoded, so each
                    // later character depends on every earlier one; Degauss changes it by the
                    // decoded byte to stay in step.
                    cle[j] = (cle[j] ^ cprot);
                }

                cprot = Convert.ToByte(cprot ^ (inter1 ^ inter2));
                // Worked example: an encoded byte 0x3C (60) gives casse1 = 3 and casse2 = 12,
                // written as 'd' and 'm' since 97 is 'a'.
                uint casse1 = Convert.ToUInt32(cprot / 16);
                uint casse2 = Convert.ToUInt32(cprot % 16);
                result += Convert.ToChar(97 + casse1);
                result += Convert.ToChar(97 + casse2);
            }
            outResult = result;

            taille = result.Length;
            return taille;
        }
        /// <summary>
        /// Reverses Gauss with the same key. Each pair of letters is turned back into a byte, with
        /// the high nibble from the first letter and the low nibble from the second. The same
        /// Assemble round is run, and XOR with both halves of inter restores the plain byte. The
        /// key is then changed by that plain byte, as in Gauss. For an even-length input the
        /// returned count is half the input length.
        /// </summary>
        public static int Degauss(string valeur, string co, out string outResult)
        {
            int taille = -1;
            string result = "";
            int i;
            siprot = 0;
            x1a2 = 0;
            iprot = 0;

            // conversion de la clé de chiffrement
            for (i = 1; i <= 16; i++)
            {
                cle[i] = 0;
            }

            string chainetravail = co;
            int longueur = chainetravail.Length;

            if (longueur == 0)
            {
                chainetravail = "KEY_PLACEHOLDER";
                longueur = chainetravail.Length;
            }
            else if (longueur > 16)
            {
                chainetravail = chainetravail.Substring(0, 16);
                longueur = chainetravail.Length;

            }
            for (i = 1; i <= longueur; i++)
            {
                cle[i] = (Convert.ToUInt32(chainetravail[i - 1]));
            }

            chainetravail = valeur;
            longueur = chainetravail.Length;
            for (i = 1; i <= longueur; i++)
            {
                // Worked example: the pair 'd','m' gives (100-97)*16 = 48 plus 109-97 = 12, so
                // cprot = 60, the byte Gauss produced above.
                uint wquotient = Convert.ToUInt32(chainetravail[i - 1]);

                if ((wquotient - 97) >= 0)
                {
                    wquotient -= 97;
                    if (wquotient >= 0 && wquotient <= 15)
                    {
                        wquotient *= 16;
                    }
                }
                // i is advanced here to read the second letter of the pair; for a lone final
                // letter it stays put and that letter is read as both halves.
                if (i != longueur)
                {
                    i++;
                }
                uint wcheckout = Convert.ToUInt32(chainetravail[i - 1]);
                if ((wcheckout - 97) >= 0)
                {
                    wcheckout -= 97;
                    if (wcheckout >= 0 && wcheckout <= 15)
                    {
                        // cprot is set only when the second letter is between 'a' and 'p';
                        // otherwise it keeps the previous character's value.
                        cprot = Convert.ToByte(wquotient + wcheckout);
                    }
                }

                Assemble();
                if (inter > 65535)
                {
                    inter -= 65536;
                }
                uint inter1 = inter / 256;
                uint inter2 = inter % 256;
                cprot = Convert.ToByte(cprot ^ (inter1 ^ inter2));
                uint j;
                for (j = 1; j <= 16; j++)
                {
                    // Changing the key by the decoded byte matches Gauss, which changed it by the
                    // same plain byte.
                    cle[j] = (cle[j] ^ cprot);
                }
                result += Convert.ToChar(cprot);
            }

            taille = result.Length;
            outResult = result;
            return taille;
        }

       
        public static bool ParseLienFtp(string lienFtp, out string server, out int port, out string user, out string password, out string filePath)
        {
            bool success = false;
            server = "";
            port = 21;
            user = "";
            password = "";
            filePath = "";

            try
            {
                string sRegEx = @"^ftp:\/\/(([^:\/]+)(:(.+))?@)?([^:\/]+)(:([0-9]+))?\/(.+)$";
                Match m = Regex.Match(lienFtp, sRegEx);
                // Nine groups: group 0 is the whole match, plus the eight capture groups of the
                // pattern.
                if (m.Success && m.Groups.Count == 9)
                {
                    server = m.Groups[5].Success ? m.Groups[5].Value : "";
                    port = m.Groups[7].Success ? Convert.ToInt32(m.Groups[7].Value) : 21;
                    user = m.Groups[2].Success ? m.Groups[2].Value : "";
                    password = m.Groups[4].Success ? m.Groups[4].Value : "";
                    filePath = m.Groups[8].Success ? m.Groups[8].Value : "";
                    success = true;
                }
            }
            catch{}
            return success;
        }

        /// <summary>
        /// Builds the folder, which is the vehicle name or "UnknownEquipment" when blank, and the
        /// file name start_end_(Id&lt;recorder&gt;_&lt;recording&gt;).&lt;extension&gt;, with "avi"
        /// as the default extension. Returns false if building them throws, for example on a null
        /// idEnregistreur.
        /// </summary>
        public static bool FormatFilePath(string nomVehicule, string idEnregistreur, string idEnregistrement, DateTime debut, DateTime fin, string extension, out string path, out string filename)
        {
            path = "";
            filename = "";

            bool success = false;
            try
            {
                if (string.IsNullOrWhiteSpace(nomVehicule))
                    nomVehicule = "UnknownEquipment";

                if (string.IsNullOrWhiteSpace(extension))
                    extension = "avi";

                path = string.Format("{0}", nomVehicule);
                filename = string.Format("{0}_{1}_(Id{2}_{3}).{4}", DateTimeToStringForFile(debut), DateTimeToStringForFile(fin), idEnregistreur.ToString(), idEnregistrement.ToString(), extension);
                success = true;
            }
            catch { }

            return success;
            
        }

        /// <summary>
        /// Zero-padded year-month-day_HHhMMmSSs using the 24-hour Hour value; a time of 9:05:03
        /// becomes 09h05m03s, and the result contains no colon.
        /// </summary>
        public static string DateTimeToStringForFile(DateTime dt)
        {
            return dt.Year.ToString().PadLeft(4, '0') + "-" + dt.Month.ToString().PadLeft(2, '0') + "-" + dt.Day.ToString().PadLeft(2, '0') +
                "_" + dt.Hour.ToString().PadLeft(2, '0') + "h" + dt.Minute.ToString().PadLeft(2, '0') + "m" + dt.Second.ToString().PadLeft(2, '0') + "s";
        }

        /// <summary>
        /// Returns the text after the last dot of the file name part, or an empty string when there
        /// is none. Slashes become backslashes so both act as separators. A dot before the last
        /// separator or at the very end gives "": "dir.v1\file" gives "" and "a/b.tar.gz" gives
        /// "gz".
        /// </summary>
        public static string ParseExtension(string path)
        {
            string ext = "";

            try
            {
                if (!string.IsNullOrWhiteSpace(path))
                {
                    string p = path.Replace('/', '\\').Trim();
                    int last = p.LastIndexOf('\\');
                    int p3 = p.LastIndexOf('.');
                    if (p3 > last && p3 < p.Length - 1)
                        ext = p.Substring(p3 + 1);
                }
            }
            catch { }

            return ext;
        }
    }
}
