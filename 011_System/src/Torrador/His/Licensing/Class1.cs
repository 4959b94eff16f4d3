using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Specialized;

namespace Torrador.His.Licensing
{
	/// <summary>
	/// Utility class for DOM operations.
	/// </summary>
	internal class DOMUtility
	{
		/// <summary>
		/// Normalizes a document by removing whitespace in conjuction with a delimiter (usually '.')
		/// used for node refrence operations specified in the xml.
		/// </summary>
		/// <param name="node">Root node of the document to be normalized.</param>
		public static void NormalizeByDelim(XmlNode node)
		{
			foreach (XmlNode child in node.ChildNodes)
			{
				// Element.Value is always null, so this selects elements with no children at all.
				// Other leaf nodes fall to the else branch and recurse over nothing.
				if (!child.HasChildNodes && child.Value == null && child.NodeType == XmlNodeType.Element)
				{
					XmlDocument document = child.OwnerDocument;
					if (document != null)
					{
						// Example: <a/> becomes <a>.</a>, so the element gets a text value.
						child.AppendChild(document.CreateTextNode("."));
					}
				}
				else
				{
					NormalizeByDelim(child) ;
				}
			}
		}

		/// <summary>
		/// Private default constructor to prevent initialization of the class.
		/// </summary>
		private DOMUtility()
		{
		}

		/// <summary>
		/// Namespace for Xml Schema Definition Langauge.
		/// </summary>
		public static readonly string XSD_NS = "http://www.w3.org/2001/XMLSchema";

		/// <summary>
		/// Namespace for XSL.
		/// </summary>
		public static readonly string XSL_NS = "http://www.w3.org/1999/XSL/Transform";

		/// <summary>
		/// A single instance shared by every caller, so a namespace added here is visible to all
		/// later queries.
		/// </summary>
		private static readonly XmlNamespaceManager _nsmanager = new XmlNamespaceManager(new NameTable());

		/// <summary>
		/// Gets the common namespace manager that is used in any DOM operatinos.
		/// </summary>
		public static XmlNamespaceManager NSManager
		{
			get
			{
				return _nsmanager;
			}
		}
	} // class DOMUtility

	/// <summary>
	/// An implementation of ILicense interface which is used by client application.
	/// Provides methods for navigating through the your license document and get information
	/// about your license.
	/// </summary>
	internal class License : ILicense
	{
		/// <summary>
		/// Creates an instance of License class, reading all of the license file
		/// using FileStream and loading that result data into an XmlDocument.
		/// </summary>
		/// <param name="licenseFile">License file name that contains your license data.</param>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.
		/// </param>
		public License(string licenseFile, string key)
		{
			// The path arrives encrypted; if decryption or loading throws, no instance is created.
			CreateDocument(ParamCrypter.Decrypt(licenseFile, key));
			this._validator = new LicenseValidator();
		}

		/// <summary>
		/// Gets the value of an attribute of the current license file that is set
		/// by SetAttribute method
		/// </summary>
		/// <param name="index">Index of the node with the specified value in a collection of
		/// nodes with the selected attribute's name</param>
		/// <param name="key">Encryption key that is used in Licensing operations. You can use
		/// the same key to encrypt or decrypt.</param>
		/// <returns>Value of the attribute encrypted by using the specified key.</returns>
		public string GetAttribute(int index, string key)
		{
			CheckAttributeSet();

			if (index < 0 || index >= current_attr_list.Count)
				throw new IndexOutOfRangeException("Attribute index out of range.");
			// license_document was cloned before normalization, so an empty element has no text
			// node and yields an empty string.
			XmlNode text = current_attr_list[index].SelectSingleNode("text()");
			string attrValue = text == null ? null : text.Value;
			// Trimmed before encryption; an empty result encrypts to an empty string.
			return ParamCrypter.Encrypt(attrValue == null ? String.Empty : attrValue.Trim(), key);
		}

		/// <summary>
		/// Gets the number of the attribute values of the current license file.
		/// </summary>
		/// <returns>The number of the attribute values.</returns>
		public int GetAttributeCount()
		{
			CheckAttributeSet();
			return current_attr_list.Count;
		}

		/// <summary>
		/// Gets current attribute's name which is selected using SetAttribute method.
		/// </summary>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.</param>
		/// <returns>Current attribute's name encrypted by using the specified key</returns>
		public string GetAttributeName(string key)
		{
			CheckAttributeSet();
			return ParamCrypter.Encrypt(current_attr_name, key);
		}

		/// <summary>
		/// Gets the sub attribute's name.
		/// </summary>
		/// <param name="index">Index value for the sub attribute which is to be retrieved.</param>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.
		/// </param>
		/// <returns>Sub attribute's name encrypted by using the specified key</returns>
		public string GetAttributeSubname(int index, string key)
		{
			CheckAttributeSet();

			// Subnames come only from the first matched node. With no match, the indexer returns
			// null and this line throws.
			XmlNodeList children = current_attr_list[0].SelectNodes("*");
			if (children == null)
				throw new System.NullReferenceException("xmlNodeList");
			System.Collections.ArrayList names = new System.Collections.ArrayList();
			// Keeps distinct child names in first-seen order: children a, b, a give [a, b].
			foreach (XmlNode node in children)
				if (!names.Contains(node.Name))
					names.Add(node.Name);
			if (index < 0 || index >= names.Count)
				throw new IndexOutOfRangeException("Attribute subname index out of range.");
			return ParamCrypter.Encrypt((String)names[index], key);
		}

		/// <summary>
		/// Gets the number of the sub attribute names.
		/// </summary>
		/// <returns>Number of the sub attribute names.</returns>
		public int GetAttributeSubnameCount()
		{
			CheckAttributeSet();
			XmlNodeList children = current_attr_list[0].SelectNodes("*");
			System.Collections.ArrayList names = new System.Collections.ArrayList();
			foreach (XmlNode node in children)
				if (!names.Contains(node.Name))
					names.Add(node.Name);
			return names.Count;
		}

		/// <summary>
		/// Returns the result of the last validation of the license.
		/// </summary>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.</param>
		/// <returns>A string that hold a Valid/Invalid result for a license.</returns>
		public string IsValid(string key)
		{
			// Reports the stored result, which stays false until Validate succeeds.
			return ParamCrypter.Encrypt(valid.ToString(), key);
		}

		/// <summary>
		/// Sets the current attribute path.
		/// </summary>
		/// <param name="attribute">Attribute's name to be set encrypted with the key.</param>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.</param>
		public void SetAttribute(string attribute, string key)
		{
			// Decrypted outside the try, so a bad key or input propagates unwrapped and leaves the
			// previous selection in place.
			string attribute_name = ParamCrypter.Decrypt(attribute, key);
			try
			{
				current_attr_name = attribute_name;
				// A dotted name becomes a path relative to the srcData node: "a.b" selects "a/b".
				current_attr_list = license_document.SelectNodes(attribute_name.Replace('.', '/'));
			}
			catch (Exception e)
			{
				// Both fields are reset so CheckAttributeSet rejects later calls instead of using
				// a half-set name.
				current_attr_list = null;
				current_attr_name = null;
				throw new LicensingException("Error occured during setting attribute.", e);
			}
		}

		/// <summary>
		/// Validates the license file by using specified key for encryption and descryption.
		/// Also verifies the signature of the license file.
		/// </summary>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.</param>
		/// <returns>A string that the result of the validation operation.</returns>
		public string Validate(string key)
		{
			try
			{
				// The validator returns an encrypted "True" or "False"; it is decrypted with the
				// same key and parsed. On any failure valid keeps its previous value.
				valid = Boolean.Parse(ParamCrypter.Decrypt(
					_validator.ValidateLicense(sign_bytes, src_xml_bytes, key), key));
				return IsValid(key);
			}
			catch (Exception e)
			{
				throw new LicenseValidationException("Error occured while validating the license.", e);
			}
		}

		/// <summary>
		/// Checks whether the SetAttribute method is called previously.
		/// </summary>
		private void CheckAttributeSet()
		{
			if (current_attr_list == null)
				throw new LicensingException("Valid attribute not set.", null);
		}

		/// <summary>
		/// Parses the license file and creates an XmlDocument to be used.
		/// </summary>
		/// <param name="file">License file name.</param>
		private void CreateDocument(string file)
		{
			FileStream fs = null;

			try
			{
				fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);

				// read the signature xml document
				XmlDocument doc = new XmlDocument();
				// External entities and DTDs are not fetched while loading.
				doc.XmlResolver = null;
				doc.Load(fs);
				XmlElement root = doc.DocumentElement;

				// save data xml into separat document
				license_document = root.SelectSingleNode(Config.DataTag).CloneNode(true);

				// transfer the xml combined with '.' into only text document
				// do it if you'd like to find specific locations and attribute values
				// in your license
				DOMUtility.NormalizeByDelim(root);

				// get signature bytes
				sign_bytes = Encoding.Default.GetBytes(
					root.SelectSingleNode(Config.SignTag).InnerText);

				XmlNode dataNode = root.SelectSingleNode(Config.DataTag);
				// LicEncoding needs the code-page provider, which ParamCrypter's static
				// constructor registers; the constructor's Decrypt call runs it before this line.
				src_xml_bytes = Encoding.GetEncoding(Config.LicEncoding).
					GetBytes(dataNode.InnerXml);
			}
			catch (Exception e)
			{
				throw new LicenseCreationException("Error occured while creating license.", e);
			}
			finally
			{
				// Closed on both success and failure; fs stays null if opening failed.
				if (fs != null)
					fs.Close();
			}
		}

		private readonly LicenseValidator _validator;
		private System.Xml.XmlNodeList current_attr_list = null;
		private string current_attr_name = null;
		private System.Xml.XmlNode license_document = null;
		private byte[] sign_bytes = null;
		private byte[] src_xml_bytes = null;
		private bool valid = false;
	} // class License
	/// <summary>
	/// Exception class thrown when an unhandled exception in License methods occurs.
	/// </summary>
	public class LicenseCreationException : ApplicationException
	{
		/// <summary>
		/// Constructor method for the class.
		/// </summary>
		/// <param name="s"></param>
		/// <param name="e"></param>
		public LicenseCreationException(string s, Exception e) : base(s, e)
		{
		}

	} // class LicenseCreationException

	/// <summary>
	/// Represents a license file being parsed. Provides methods to get information
	/// from your license.
	/// </summary>
	public class LicenseCreator
	{
		private LicenseCreator() { }

		/// <summary>
		/// Gets the current instance of the LicenseCreator class to be used.
		/// </summary>
		public static LicenseCreator Instance
		{
			get
			{
				// Created on first access and reused afterwards.
				if (_instance == null)
					_instance = new LicenseCreator();
				return _instance;
			}
		}

		/// <summary>
		/// Creates an ILicense interface instance.
		/// </summary>
		/// <param name="location">License file name encrypted with the key.</param>
		/// <param name="key">Cryptograph key that is used to encrypt your inputs.</param>
		/// <returns>An instance of the ILicense interface if everything goes OK.</returns>
		public ILicense CreateLicense(string location, string key)
		{
			return new License(location, key);
		}

		/// <summary>
		/// Creates an ILicenseManager interface instance to be used as the license file manager.
		/// </summary>
		/// <returns>An instance of the ILicenseManager interface.</returns>
		public ILicenseManager CreateLicenseManager()
		{
			return new LicenseManager();
		}

		private static LicenseCreator _instance = null;
	} // class LicenseCreator

	/// <summary>
	/// An implementation of the ILicenseManager interface to be used as the license file manager.
	/// </summary>
	internal class LicenseManager : ILicenseManager
	{
		/// <summary>
		/// Default constructor of the class. Populates the internal fields of the class with valid values.
		/// </summary>
		public LicenseManager()
		{
			// The application directory is searched first, then each PATH entry, so earlier
			// directories win name conflicts.
			string path = AppDomain.CurrentDomain.BaseDirectory + Path.PathSeparator.ToString() +
				Environment.GetEnvironmentVariable("PATH");
			path = path.Trim();

			_duplicates = new StringCollection();
			this._validator = new LicenseValidator();
			// Runs last because GetLicenseList uses both _validator and _duplicates.
			this._licenses = GetLicenseList(path);
		}

		/// <summary>
		/// Gets the duplicate license files.
		/// </summary>
		/// <param name="key">Cryptograph key that is used to encrypt your inputs.</param>
		/// <returns>An Encrypted array of the duplicate paths.</returns>
		public string[] GetDuplicateLicensePaths(string key)
		{
			string[] paths = new string[_duplicates.Count];
			_duplicates.CopyTo(paths, 0);
			for (int i = 0; i < paths.Length; i++)
				paths[i] = ParamCrypter.Encrypt(paths[i], key);
			return paths;
		}

		/// <summary>
		/// Gets the number of license files.
		/// </summary>
		/// <returns>Number of the license files that are in the search path.</returns>
		public int GetLicenseCount()
		{
			return _licenses.Count;
		}

		/// <summary>
		/// Gets the license file path at the specified index.
		/// </summary>
		/// <param name="index">Index of the license file to be retrieved.</param>
		/// <param name="key">Cryptograph key that is used to encrypt your inputs.</param>
		/// <returns>Path of the license file encrypted with the specified key.</returns>
		public string GetLicenseFilePath(int index, string key)
		{
			if (index < 0 || index >= _licenses.Count)
				throw new IndexOutOfRangeException();

			// The index follows the dictionary's enumeration order, not search order, so it is
			// stable only within one instance.
			System.Collections.DictionaryEntry[] array = new System.Collections.DictionaryEntry[_licenses.Count];
			_licenses.CopyTo(array, 0);
			return ParamCrypter.Encrypt((String)array[index].Value, key);
		}

		/// <summary>
		/// Gets the license file path by using name of the license.
		/// </summary>
		/// <param name="licName">Name of the license encrypted with the specified key.</param>
		/// <param name="key">Cryptograph key that is used to encrypt your inputs.</param>
		/// <returns>Path of the license file encrypted with the specified key.</returns>
		[Obsolete("Use GetLicensePath instead.")]
		public string GetLicenseFilePath(string licName, string key)
		{
			// The lookup ignores case; an unknown name returns null and is reported as a
			// LicensingException.
			string value = _licenses[ParamCrypter.Decrypt(licName, key)];
			if (value == null)
				throw new LicensingException("specified license doesn't exist.", null);
			return ParamCrypter.Encrypt(value, key);
		}

		/// <summary>
		/// Parses the given path and creates StringDictionary of the '.liz' files that are
		/// found in the directories of the path.
		/// Note *conflict: Finds all the license files whose names doesn't conflict with
		/// other license files that is found earlier in the path.
		/// </summary>
		/// <param name="searchPath">Path list used to locate '.liz' extension files.</param>
		/// <returns></returns>
		private StringDictionary GetLicenseList(String searchPath)
		{
			StringDictionary d = new StringDictionary();
			Char[] separators = new char[] { Path.PathSeparator };
			String[] paths = searchPath.Split(separators);
			foreach (String path in paths)
			{
				// Missing or empty path entries are skipped.
				if (Directory.Exists(path))
				{
					try
					{
						String[] arr = Directory.GetFiles(path, "*.liz");

						foreach (String file in arr)
						{
							// Only files passing the structure check are listed; signatures are
							// not verified here.
							if (_validator.CheckLicense(file))
							{
								String key = Path.GetFileNameWithoutExtension(file);
								// StringDictionary keys are case-insensitive, so "A.liz" and
								// "a.liz" count as the same license and only the first found is
								// kept.
								if (!d.ContainsKey(key))
									d.Add(key, file.ToLower());
								else
									if (d.Count != 0)
									_duplicates.Add(file);
							}
						}
					}
					catch (System.Security.SecurityException)
					{

					}
				}
			}
			return d;
		}

		private readonly StringDictionary _licenses = null;
		private readonly StringCollection _duplicates = null;
		private readonly LicenseValidator _validator;
	} // class LicenseManager

	/// <summary>
	/// Exception class thrown when an unhandled exception in LicenseValidator methods occurs.
	/// </summary>
	public class LicenseValidationException : ApplicationException
	{
		/// <summary>
		/// Constructor method for the class.
		/// </summary>
		/// <param name="s"></param>
		/// <param name="e"></param>
		public LicenseValidationException(string s, Exception e) : base(s, e)
		{
		}
	} // class LicenseValidationException

	/// <summary>
	/// Class that reads the xml file and checks its format.
	/// </summary>
	internal class LicenseValidator
	{
		/// <summary>
		/// Checks the given xml file's content whether it is a valid license file by the license document specifications.
		/// </summary>
		/// <param name="fileName">Name of the signed license xml document file</param>
		/// <returns>'true' if given file is a valid license document, otherwise 'false'</returns>
		public bool CheckLicense(string fileName)
		{
			if (fileName == null)
				throw new ArgumentNullException("fileName");

			try
			{
				using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					// read the signed xml document
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.Load(fs);

					// The root must be RootTag with exactly two child nodes. Comments count as
					// children, so a comment under the root fails the check.
					XmlElement root;
					// check whether root node of the document tree holds only 2 children(data, sign)
					if ((root = doc.DocumentElement) == null || !root.Name.Equals(Config.RootTag)
						|| root.ChildNodes.Count != 2)
						return false;

					// if first node is the data node and it has _one_ child (srcData)
					XmlNode node = root.FirstChild;
					// The data node must have exactly one child node, the single element that
					// carries the license data.
					if (!node.Name.Equals(Config.DataTag) || node.ChildNodes.Count != 1)
						return false;

					// if second node exists and it has _one_ child (signature)
					node = root.ChildNodes[1];
					// The sign node must hold one non-empty child; its text is the Base64
					// signature.
					if (!node.Name.Equals(Config.SignTag) || node.ChildNodes.Count != 1 ||
						node.InnerText == String.Empty)
						return false;
				}
			}
			catch
			{
				// Any read or parse error counts as not a license; only a null name throws.
				return false;
			}

			return true;
		}

		/// <summary>
		/// Verifies the signature of the license data and returns the result
		/// encrypted with the key.
		/// </summary>
		/// <param name="cryptoData">Byte array which holds your crypted signature value.</param>
		/// <param name="xmlBytes">Byte array which holds your license data.</param>
		/// <param name="key">
		/// Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.
		/// </param>
		/// <returns>Encrypted 'True' if license is valid, otherwise encrypted 'False'</returns>
		public string ValidateLicense(byte[] cryptoData, byte[] xmlBytes, string key)
		{
			try
			{
				return ParamCrypter.Encrypt(VerifySignature(FromBase64(cryptoData), xmlBytes).ToString(), key);
			}
			catch (Exception e)
			{
				throw new LicenseValidationException("Error occured while validating the license.", e);
			}
		}

		/// <summary>
		/// Gets the deserialized byte array for a serialized one.
		/// </summary>
		/// <param name="data">Serialized byte array.</param>
		/// <returns>Byte array.</returns>
		private byte[] FromBase64(byte[] data)
		{
			try
			{
				// The signature text must be ASCII Base64; anything else throws and is wrapped.
				byte[] bytes = Convert.FromBase64String(Encoding.ASCII.GetString(data));
				byte xorByte = 0xDE;
				for (int i = 0; i < bytes.Length; i++)
					bytes[i] = (byte)(bytes[i] ^ xorByte++);
				return bytes;
			}
			catch (Exception e)
			{
				throw new LicensingException("Error occured during Base64 convertiong!", e);
			}
		}

		/// <summary>
		/// Verifies the signature of the license data with the public key held in the signature data.
		/// </summary>
		/// <param name="cryptoData">Serialized signature byte array to verify.</param>
		/// <param name="xmlBytes">Byte array which holds your license data.</param>
		/// <returns>'true' if file is successfully verified, otherwise 'false'</returns>
		private bool VerifySignature(byte[] cryptoData, byte[] xmlBytes)
		{
			try
			{
				// seperate components of the key
				// first is the signature. (64 bytes)
				byte[] modulus_len = new byte[64];
				// Layout: bytes 0-63 are the signature (held in modulus_len, which is not a
				// length), 64-127 the modulus, 128-130 the exponent. Fewer than 131 bytes makes
				// Array.Copy throw; extra bytes are ignored.
				Array.Copy(cryptoData, modulus_len, modulus_len.Length);

				// second one is rsa modulus.
				byte[] modulus = new byte[64];
				Array.Copy(cryptoData, modulus_len.Length, modulus, 0, modulus.Length);

				// third one is public exponent.
				byte[] pub_exp = new byte[3];
				Array.Copy(cryptoData, modulus.Length + modulus_len.Length, pub_exp, 0, pub_exp.Length);

				// datamember for the RSAParameters structure
				RSAParameters _parameters = new RSAParameters();
				_parameters.Exponent = pub_exp;
				_parameters.Modulus = modulus;		// set modulus

				// create new rsaServiceProvider instance
				RSACryptoServiceProvider _service = new RSACryptoServiceProvider();
				// import the public key
				_service.ImportParameters(_parameters);
				// verify data, MD5CryptoServiceProvider may be changed with any different hash algorithm
				return _service.VerifyData(xmlBytes, new MD5CryptoServiceProvider(), modulus_len);
			}
			catch (Exception e)
			{
				throw new LicenseValidationException("Error occured during verifying signature!", e);
			}
		}
	} // class LicenseValidator

	/// <summary>
	/// Exception class thrown when an unhandled exception in LicenseManager methods occurs.
	/// </summary>
	public class LicensingException : ApplicationException
	{
		/// <summary>
		/// Constructor method for the class.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="inner"></param>
		public LicensingException(string message, Exception inner)
			: base(message, inner)
		{
		}
	} // class LicensingException

	/// <summary>
	/// Utility class to provide encryption and cryptography operations. Do not implement this class.
	/// </summary>
	public class ParamCrypter
	{
		/// <summary>
		/// windows-1252 needs the code page provider on .NET Core.
		/// </summary>
		static ParamCrypter()
		{
			// Runs before any ParamCrypter member, so every windows-1252 lookup here finds the
			// code page.
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		}

		/// <summary>
		/// Decrypts the given encrypted string by using an encryption algorithm and reverses the result.
		/// </summary>
		/// <param name="value">The value to be decrypted.</param>
		/// <param name="key">Encryption key that is used to decrypt value.</param>
		/// <returns>The decrypted value.</returns>
		public static string Decrypt(string value, string key)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			if (key == "" || key == null)
				throw new ArgumentException("Key must not be empty or null.");
			// An empty value returns at once, so an empty string is never Base64-decoded or keyed.
			if (value.Length == (int)0)
				return(String.Empty);

			byte[] bytes = Convert.FromBase64String(value);
			byte[] keyz;
			if (key.Length < bytes.Length)
			{
				StringBuilder sb = new StringBuilder(key);
				// Grows the key to at least value.Length, the Base64 length, which always exceeds
				// the decoded byte count. Example: key "ab" and an 8-character value give
				// "abababab".
				while (sb.Length < value.Length)
					sb.Append(key);

				keyz = Encoding.GetEncoding("windows-1252").GetBytes(sb.ToString());
			}
			else
				keyz = Encoding.Default.GetBytes(key);

			for (int i = 0; i < bytes.Length; i++)
			{
				// XOR with the same key bytes restores what Encrypt produced; the final Reverse
				// undoes Encrypt's reversal.
				bytes[i] = (byte)(bytes[i] ^ keyz[i]);
			}

			return(Reverse(Encoding.GetEncoding("windows-1252").GetString(bytes)));
		}

		/// <summary>
		/// Encrypts the given string by using an encryption algorithm and reverses the result string.
		/// </summary>
		/// <param name="value">The value to be encrypted.</param>
		/// <param name="key">Encryption key that is used to encrypt value.</param>
		/// <returns>The encrypted value.</returns>
		public static string Encrypt(string value, string key)
		{
			if (value == null)
				throw new ArgumentNullException("value");
			if (key == "" || key == null)
				throw new ArgumentException("Key must not be empty or null.");
			// An empty value encrypts to an empty string, not to Base64 of zero bytes.
			if (value.Length == (int)0)
				return(String.Empty);

			// Reversed before XOR. Example: "True" is encoded as "eurT" before the key is applied.
			byte[] bytes = Encoding.GetEncoding("windows-1252").GetBytes(Reverse(value));
			byte[] keyz;
			if (key.Length < bytes.Length)
			{
				StringBuilder sb = new StringBuilder(key);
				// windows-1252 yields one byte per character, so bytes.Length equals value.Length
				// and the repeated key covers every index. Unmappable characters become '?' and do
				// not round-trip.
				while (sb.Length < value.Length)
					sb.Append(key);

				keyz = Encoding.GetEncoding("windows-1252").GetBytes(sb.ToString());
			}
			else
				keyz = Encoding.GetEncoding("windows-1252").GetBytes(key);

			for (int i = 0; i < bytes.Length; i++)
				bytes[i] = (byte)(bytes[i] ^ keyz[i]);

			return(Convert.ToBase64String(bytes));
		}

		/// <summary>
		/// Reverses a string by looping and appending the characters to a StringBuilder.
		/// </summary>
		/// <param name="str">The string to be reversed.</param>
		/// <returns>Reversed string.</returns>
		private static string Reverse(string str)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = str.Length - 1; i >= 0; i--)
				sb.Append(str[i]);

			return(sb.ToString());
		}
	} // class ParamCrypter

	/// <summary>
	/// ILicense interface that is used to be implemented by license parsers for their license files.
	/// </summary>
	public interface ILicense
	{
		/// <summary>
		/// Gets a license attribute at the given index.
		/// </summary>
		/// <param name="index">Index of the license attribute to be retrieved.</param>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.</param>
		/// <returns>Encrypted string value of the attribute with the key.</returns>
		string GetAttribute(int index, string key);

		/// <summary>
		/// Gets the number of attributes held in the license file.
		/// </summary>
		/// <returns>Count of the attributes in an integer value.</returns>
		int GetAttributeCount();

		/// <summary>
		/// Gets the name of a license attribute.
		/// </summary>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.</param>
		/// <returns>Encrypted string value of the attribute name with the key.</returns>
		string GetAttributeName(string key);

		/// <summary>
		/// Gets a license attribute's subname at the given index.
		/// </summary>
		/// <param name="index">Index of the license attribute's subname to be retrieved.</param>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.</param>
		/// <returns>Encrypted string value of the attribute's subname with the key.</returns>
		string GetAttributeSubname(int index, string key);

		/// <summary>
		/// Gets the number of the license attribute's subnames in the license file.
		/// </summary>
		/// <returns>Count of the attributes in an integer value.</returns>
		int GetAttributeSubnameCount();

		/// <summary>
		/// Returns the validation result of the license file from the last call of the Validate method as an encrypted form.
		/// </summary>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.</param>
		/// <returns>Returns validation result of the license file as an encrypted string with the key.</returns>
		string IsValid(string key);

		/// <summary>
		/// Sets a license attribute specified by the 'attribute' parameter for later use.
		/// </summary>
		/// <param name="attribute">Encrypted form of the license attribute name to be set.</param>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.</param>
		void SetAttribute(string attribute, string key);

		/// <summary>
		/// Validates the license file specified at instance creation.
		/// </summary>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.</param>
		/// <returns>Encrypred string value of the validation result.</returns>
		string Validate(string key);
	} // interface ILicense

	/// <summary>
	/// An interface used to be implemented for license file manager tools used by different software products.
	/// </summary>
	public interface ILicenseManager
	{
		/// <summary>
		/// Gets the duplicate license file names.
		/// </summary>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.</param>
		/// <returns>A string array of encrypted duplicate license file names.</returns>
		string[] GetDuplicateLicensePaths(string key);

		/// <summary>
		/// Gets the number of the license files that are in the search path.
		/// </summary>
		/// <returns>Count of the license files</returns>
		int GetLicenseCount();

		/// <summary>
		/// Gets the encrypted path of the license file specified by the 'index' parameter.
		/// </summary>
		/// <param name="index">Index of the license file path to be retrieved.</param>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.</param>
		/// <returns>Encrypted string value of the license path as in the ILicense interface.</returns>
		string GetLicenseFilePath(int index, string key);

		/// <summary>
		/// Gets the encrypted path of the license file specified by the 'licName' parameter.
		/// </summary>
		/// <param name="licName">Name of the license file.</param>
		/// <param name="key">Encryption key that is used in Licensing operations.
		/// You can use the same key to encrypt or decrypt.</param>
		/// <returns>Encrypted string value of the license path as in the ILicense interface.</returns>
		string GetLicenseFilePath(string licName, string key);
	} // interface ILicenseManager

	/// <summary>
	/// Configuration class. Holds some static readonly variables that are the nodes of the license file.
	/// </summary>
	internal class Config
	{
		/// <summary>
		/// Node that holds the licensing text data of your license file.
		/// </summary>
		public static readonly string DataTag = "srcData";

		/// <summary>
		/// Endocing of your license file.
		/// </summary>
		public static readonly string LicEncoding = "windows-1252";

		/// <summary>
		/// Root tag of your license file.
		/// </summary>
		public static readonly string RootTag = "signedXml";

		/// <summary>
		/// Node that holds the signature of your license file.
		/// </summary>
		public static readonly string SignTag = "sign";
	} // class Config
}
