/*
 * Checks how AatrixUniversalFile writes records. With a key it writes a 128-byte plain header,
 * then the record lines AES-encrypted. With a path alone it writes the plain lines. When a
 * registry value is set, it also writes a one-time readable .auf copy beside the encrypted file.
 * Every test writes the same sample through WriteSample, calling header, records, then close, and
 * compares the result with SampleLines.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using Xunit;

namespace Sage.MINOVIO.AatrixIntegration.Tests
{
    public class AatrixUniversalFileTests
    {
        /// <summary>
        /// 32 ASCII characters give the 32-byte key that the AES decryptor below needs.
        /// </summary>
        const string DataFileKey = "0123456789ABCDEF0123456789ABCDEF";

        static void WriteSample(AatrixUniversalFile file)
        {
            // The header call takes the VER and DAT lines. The list overload writes each of its
            // lines in turn, and the string overload writes one.
            file.WriteAufHeader("VER\t2.11\tNorthwind Systems\tNorthwind Payroll", "DAT\t2024\t\t\t01/01/2024\t12/31/2024");
            file.WriteAufRecord(new List<string> { "CMP\tNorthwind Traders", "EMP\tNancy" });
            file.WriteAufRecord("GEN\t01/15/2024");
            file.CloseAufFile();
        }

        static readonly string[] SampleLines =
        {
            "VER\t2.11\tNorthwind Systems\tNorthwind Payroll", "DAT\t2024\t\t\t01/01/2024\t12/31/2024",
            "CMP\tNorthwind Traders", "EMP\tNancy", "GEN\t01/15/2024"
        };

        [Fact]
        public void DataFileIsAClearHeaderThenTheLinesEncryptedWithTheKey()
        {
            using (TempFolder folder = new TempFolder())
            {
                string path = Path.Combine(folder.Path, "Payroll.aef");
                WriteSample(new AatrixUniversalFile(path, DataFileKey));

                byte[] bytes = File.ReadAllBytes(path);
                // The clear header is four space-padded ASCII fields of 32 bytes each: a title, a
                // version, a vendor name and a program name. This program name differs from the
                // one in the VER line, so it is not taken from it.
                Assert.Equal("Aatrix AUF".PadRight(32) + "1.95".PadRight(32) + "Northwind Systems".PadRight(32) + "Northwind Ledger".PadRight(32),
                             Encoding.ASCII.GetString(bytes, 0, 128));

                // Decrypting with the default Aes settings (CBC mode, PKCS7 padding) and a 16-byte
                // IV shows how the body after the header is encrypted. The plain text is the UTF-8
                // lines, each ending in a newline.
                using (Aes aes = Aes.Create())
                using (ICryptoTransform decryptor = aes.CreateDecryptor(Encoding.ASCII.GetBytes(DataFileKey), Encoding.ASCII.GetBytes("AATRIX SOFTWARE\0")))
                {
                    byte[] body = decryptor.TransformFinalBlock(bytes, 128, bytes.Length - 128);
                    Assert.Equal(SampleLines, Encoding.UTF8.GetString(body).TrimEnd('\n').Split('\n'));
                }
                // A readable .auf copy is written only when it is asked for.
                Assert.False(File.Exists(Path.ChangeExtension(path, ".auf")));
            }
        }

        [Fact]
        public void RegistryValueAlsoGivesTheReadableFileOnce()
        {
            using (TempFolder folder = new TempFolder())
            {
                // The CreateAUF value under the current user's key asks for a readable copy. The
                // writer deletes the value after using it, so the copy comes only once.
                Registry.CurrentUser.CreateSubKey("Software\\Solvinor\\Payroll").SetValue("CreateAUF", (0x24BA2B84L * 2).ToString());
                string path = Path.Combine(folder.Path, "Payroll.aef");
                WriteSample(new AatrixUniversalFile(path, DataFileKey));

                Assert.Equal(SampleLines, File.ReadAllLines(Path.ChangeExtension(path, ".auf")));
                Assert.Null(Registry.GetValue("HKEY_CURRENT_USER\\Software\\Solvinor\\Payroll", "CreateAUF", null));
            }
        }

        [Fact]
        public void PathAloneWritesTheReadableFile()
        {
            using (TempFolder folder = new TempFolder())
            {
                string path = Path.Combine(folder.Path, "Payroll.auf");
                WriteSample(new AatrixUniversalFile(path));

                Assert.Equal(SampleLines, File.ReadAllLines(path));
                // Without a key, nothing is encrypted and no second file appears.
                Assert.Single(Directory.GetFiles(folder.Path));
            }
        }

        [Fact]
        public void KeyOfTheWrongSizeIsReportedAndLeavesTheHeaderAlone()
        {
            using (TempFolder folder = new TempFolder())
            using (MessageBoxAnswer answer = new MessageBoxAnswer("OK"))
            {
                string path = Path.Combine(folder.Path, "Payroll.aef");
                // A 31-character key is the wrong size for AES. The writer reports this in one
                // dialog and leaves the file with only its 128-byte header.
                WriteSample(new AatrixUniversalFile(path, DataFileKey.Substring(1)));

                Assert.Equal(1, answer.Count);
                Assert.StartsWith("Could not create the Aatrix data file. \n", answer.Text);
                Assert.Equal(128, new FileInfo(path).Length);

                // Writing again with a valid key fills the file past the header and shows no
                // further dialog.
                WriteSample(new AatrixUniversalFile(path, DataFileKey));
                Assert.Equal(1, answer.Count);
                Assert.True(new FileInfo(path).Length > 128);
            }
        }
    }
}
