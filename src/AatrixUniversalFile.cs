/*
 * Writes AUF record lines to up to two outputs: an encrypted .aef file and a readable text file.
 * The two-argument constructor writes a plain header to the .aef file, then reopens it for append
 * behind a Rijndael encrypting stream. It opens a readable .auf copy only when a registry value
 * matches. Write methods send each line to whichever writers are non-null, and CloseAufFile must
 * run last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace Sage.MINOVIO.AatrixIntegration
{
	public class AatrixUniversalFile
	{
		StreamWriter readableWriter, cryptoWriter;
		
		public AatrixUniversalFile(string filePath, string cryptoKey)
		{
			FileStream aefAppendStream = null;
			try
			{
				// Both outputs take filePath with the extension swapped, so "data.txt" becomes
				// "data.aef" and "data.auf".
				string cryptoFile = Path.ChangeExtension(filePath, ".aef");
				string readableFile = Path.ChangeExtension(filePath, ".auf");
				
				FileStream aefCreateStream = new FileStream(cryptoFile, 
				                                            FileMode.Create, 
				                                            FileAccess.Write, 
				                                            FileShare.None);
				StreamWriter clearWriter = new StreamWriter(aefCreateStream);
				clearWriter.Write("Aatrix AUF                      ");
				clearWriter.Write("1.95                            ");
				clearWriter.Write("Northwind Systems               ");
				clearWriter.Write("Northwind Ledger                ");
				// Closing flushes the unencrypted header and releases the FileShare.None handle,
				// so the append stream below can open the same file and the ciphertext follows the
				// header.
				clearWriter.Close();
				
				aefAppendStream = new FileStream(cryptoFile, 
				                                 FileMode.Append, 
				                                 FileAccess.Write, 
				                                 FileShare.None);
				
				RijndaelManaged managedCrypto = new RijndaelManaged();
		        managedCrypto.BlockSize = 128;
		        managedCrypto.KeySize = 256;
		        managedCrypto.Mode = CipherMode.CBC;
		        managedCrypto.Padding = PaddingMode.PKCS7;
		        // The ASCII bytes of cryptoKey are the key, so their count must be a size Rijndael
		        // accepts, such as 32; otherwise CreateEncryptor throws and the catch block runs.
		        byte[] key = ASCIIEncoding.ASCII.GetBytes(cryptoKey);
		        byte[] iv = { 65, 65, 84, 82, 73, 88, 32, 83, 79, 70, 84, 87, 65, 82, 69, 0 };

		        ICryptoTransform encryptor = managedCrypto.CreateEncryptor(key, iv);
		        CryptoStream cryptoStream = new CryptoStream(aefAppendStream, encryptor, CryptoStreamMode.Write);

		        cryptoWriter = new StreamWriter(cryptoStream);
				string hashBase = "24BA2B84";
				// The hex constant is parsed, doubled and turned into a decimal string, which is
				// then compared with the registry value.
				hashBase = ((long.Parse(hashBase, System.Globalization.NumberStyles.HexNumber)) * 2).ToString();
				string registryValue  = (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\Solvinor\\Payroll", "CreateAUF", "");
				if (registryValue == hashBase)
				{
					readableWriter = new StreamWriter(readableFile, false);
					RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\Solvinor\\Payroll", true);
					// The value is deleted after a match, so the next construction opens no
					// readable copy until the value is set again.
					rk.DeleteValue("CreateAUF", false);
				}
			} 
			catch (Exception err)
			{
				// The error goes to a message box and is not rethrown; with both writers null,
				// later writes and CloseAufFile do nothing.
				if (aefAppendStream != null)
				{
					aefAppendStream.Close();
				}
				cryptoWriter = null;
				readableWriter = null;
				MessageBox.Show("Could not create the Aatrix data file. \n" + err.Message, 
				                Setup.TaskTitle, 
				                MessageBoxButtons.OK, 
				                MessageBoxIcon.Error);
			}
		}
		
		public AatrixUniversalFile(string filePath)
		{
			try
			{
				readableWriter = new StreamWriter(filePath, false);
			} 
			catch
			{
				cryptoWriter = null;
				readableWriter = null;
				MessageBox.Show("Could not create the Aatrix data file. This file may be temporarily in use.  Please try again.", 
				                Setup.TaskTitle, 
				                MessageBoxButtons.OK, 
				                MessageBoxIcon.Error);
			}
		}

		public void WriteAufHeader(string VER, string DAT)
		{
			if (cryptoWriter != null)
			{
				cryptoWriter.WriteLine(VER);
				cryptoWriter.WriteLine(DAT);
			}
			if (readableWriter != null)
			{
				readableWriter.WriteLine(VER);
				readableWriter.WriteLine(DAT);
			}
		}
		
		public void WriteAufRecord(List<string> recordList)
		{
			foreach (string record in recordList)
			{
				if (cryptoWriter != null)
				{
					cryptoWriter.WriteLine(record);
				}
				if (readableWriter != null)
				{
					readableWriter.WriteLine(record);
				}
			}
		}
		
		public void WriteAufRecord(string record)
		{
			if (cryptoWriter != null)
			{
				cryptoWriter.WriteLine(record);
			}
			if (readableWriter != null)
			{
				readableWriter.WriteLine(record);
			}
		}

		/// <summary>
		/// Closing cryptoWriter closes the CryptoStream, which writes the final padded block;
		/// without this call the encrypted file is left incomplete.
		/// </summary>
		public void CloseAufFile()
		{
			if (cryptoWriter != null)
			{
				cryptoWriter.Close();
			}
			if (readableWriter != null)
			{
				readableWriter.Close();
			}
		}
	}
}
