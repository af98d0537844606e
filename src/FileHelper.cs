/*
 * Saves and loads objects as XML files under Unity's persistent data folder, optionally encrypted
 * with a password, and reads XML from bundled text assets. On save, the object is serialized to an
 * XML string, encrypted to Base64 text when a key is given, and written to a temporary file that
 * is then copied over the target. Loading runs the same steps in reverse, so the key passed to a
 * load must match the one used for the save.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

public class FileHelper
{
	public FileHelper ()
	{
	}
	
	/// <summary>
	/// Loads a TextAsset by its Resources path and deserializes its text as XML into T.
	/// </summary>
	public static T DeserializeTextAsset<T> (string filename)
	{
		TextAsset data = Resources.Load (filename, typeof(TextAsset)) as TextAsset;
		
		if (data == null) {
		}
		
		return (T)Deserialize (typeof(T), data.ToString ());
	}
	
	
	/// <summary>
	/// Returns null when the file does not exist; otherwise it reads the file, decrypts it if a key
	/// is given, and deserializes the XML as the given type.
	/// </summary>
	public static object LoadFromXML (string filename, System.Type type, string key)
	{
		if (!ExistsFile (filename))
			return null;
		
		return Deserialize (type, LoadFromXML (filename, key));
	}
	
	/// <summary>
	/// Returns the raw file text, or the decrypted text when key is non-empty.
	/// </summary>
	public static string LoadFromXML (string filename, string key)
	{
		StreamReader reader = File.OpenText (MakeFullPath (filename));
		string buffer = reader.ReadToEnd ();
		if (!String.IsNullOrEmpty (key))
			buffer = Decrypt (buffer, key);
		reader.Close ();
		return buffer;
	}
	
	public static bool SaveToXML (string filename, System.Type type, object obj, string key)
	{
		string buffer = Serialize (type, obj);
		
		return SaveToXML (filename, ref buffer, key);
	}
	
	/// <summary>
	/// The text is written to filename + "_temp" first and then copied over the real file with
	/// overwrite. A write that fails partway leaves the existing file untouched. Because buffer is
	/// passed by ref, the caller's string holds the Base64 ciphertext afterwards when a key is
	/// given. The method returns true once the temporary file is deleted.
	/// </summary>
	public static bool SaveToXML (string filename, ref string buffer, string key)
	{
		string fullPath = MakeFullPath (filename);
		FileInfo t = new FileInfo (fullPath + "_temp");
		if (t.Exists)
			t.Delete ();
		StreamWriter writer = t.CreateText ();
		if (!String.IsNullOrEmpty (key))
			buffer = Encrypt (buffer, key);
		writer.Write (buffer);
		writer.Close ();
		t.CopyTo (fullPath, true);
		t.Delete ();

		return true;
	}
	
	/// <summary>
	/// Joins persistentDataPath and filename with a forward slash, so a filename of "save.xml"
	/// becomes "&lt;persistentDataPath&gt;/save.xml".
	/// </summary>
	public static string MakeFullPath (string filename)
	{
		return Application.persistentDataPath + "/" + filename;
	}
	
	public static bool ExistsFile (string filename)
	{
		return File.Exists (MakeFullPath (filename));
	}
	
	/// <summary>
	/// Writes the XML into a memory stream as UTF-8 bytes, then decodes those bytes back into a
	/// string.
	/// </summary>
	private static string Serialize (Type type, object obj)
	{
		MemoryStream memoryStream = new MemoryStream ();
		XmlSerializer serializer = new XmlSerializer (type);
		XmlTextWriter xmlTextWriter = new XmlTextWriter (memoryStream, Encoding.UTF8);
		serializer.Serialize (xmlTextWriter, obj);
		memoryStream = xmlTextWriter.BaseStream as MemoryStream;
		UTF8Encoding encoding = new UTF8Encoding ();
		return encoding.GetString (memoryStream.ToArray ());
	}
	
	private static object Deserialize (Type type, string buffer)
	{
		UTF8Encoding encoding = new UTF8Encoding ();
		XmlSerializer serializer = new XmlSerializer (type);
		MemoryStream memoryStream = new MemoryStream (encoding.GetBytes (buffer));
		return serializer.Deserialize (memoryStream);
	}
	
	/// <summary>
	/// Plain text is turned into UTF-16 bytes, encrypted with Rijndael, and returned as Base64 so
	/// it can be stored as text.
	/// </summary>
	private static string Encrypt (string buffer, string password)
	{
		RijndaelManaged rijndaelManaged = new RijndaelManaged ();
		byte[] buff = Encoding.Unicode.GetBytes (buffer);
		// The salt is the ASCII form of the password's length, so "abc" gives the salt bytes of
		// "3".
		byte[] cryptKey = Encoding.ASCII.GetBytes (password.Length.ToString ());
		PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes (password, cryptKey);
		// The first 32 derived bytes become the key and the next 16 the IV. Decrypt must request
		// them in this same order to get matching values.
		ICryptoTransform transform = rijndaelManaged.CreateEncryptor (deriveBytes.GetBytes (32), deriveBytes.GetBytes (16));
		MemoryStream memoryStream = new MemoryStream ();
		CryptoStream cryptoStream = new CryptoStream (memoryStream, transform, CryptoStreamMode.Write);
		cryptoStream.Write (buff, 0, buff.Length);
		cryptoStream.FlushFinalBlock ();
		byte[] cryptData = memoryStream.ToArray ();
		cryptoStream.Close ();
		memoryStream.Close ();
		return Convert.ToBase64String (cryptData);
	}
	
	private static string Decrypt (string buffer, string password)
	{
		RijndaelManaged rijndaelManaged = new RijndaelManaged ();
		byte[] buff = Convert.FromBase64String (buffer);
		byte[] cryptKey = Encoding.ASCII.GetBytes (password.Length.ToString ());
		PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes (password, cryptKey);
		var transform = rijndaelManaged.CreateDecryptor (deriveBytes.GetBytes (32), deriveBytes.GetBytes (16));
		MemoryStream memoryStream = new MemoryStream (buff);
		CryptoStream cryptoStream = new CryptoStream (memoryStream, transform, CryptoStreamMode.Read);
		// Sized to the ciphertext length, which is always at least as large as the padded
		// plaintext it decrypts to.
		byte[] data = new byte[buff.Length];
		int decryptedCount = 0, readCount;
		// Read may stop at a block boundary, so it is repeated until the stream ends.
		while ((readCount = cryptoStream.Read (data, decryptedCount, data.Length - decryptedCount)) > 0)
			decryptedCount += readCount;
		cryptoStream.Close ();
		memoryStream.Close ();
		return Encoding.Unicode.GetString (data, 0, decryptedCount);
	}
}
