/*
 * Saves and loads objects to and from files as BinaryFormatter binary, as AES-encrypted
 * BinaryFormatter binary, or as XML, and also encrypts or decrypts raw byte arrays in memory. Each
 * call builds its own formatter, serializer and AES provider, and the class keeps no fields, so
 * calls do not depend on one another. The AES methods all read their key and IV from
 * GlobalObjects.ENCRYPTION_KEY, so a file written by a SerializeDataEnc overload can be read back
 * by DeserializeDataEnc only while that setting is unchanged. Failures are logged through
 * GlobalObjects.AppLogger and reported as false, null or an empty string rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GalriTo.Helper
{
	/// <summary>
	/// Has no state, so one instance can serve any number of calls, and the methods can be called
	/// in any order.
	/// </summary>
	public class Serializer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SerializeBinData<T>(List<T> oList, string sFileName = "")
		{
			bool flag = false;
			try
			{
				// An empty or null name falls back to the application settings path, so a caller
				// that omits sFileName overwrites that file.
				string text = (!string.IsNullOrEmpty(sFileName)) ? sFileName : GlobalObjects.GetAppPathSettingsPath();
				// FileMode.Create truncates an existing file before writing, so a serialization
				// that fails partway leaves a partial file even though false is returned.
				using (Stream serializationStream = File.Open(text, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
				{
					BinaryFormatter binaryFormatter = new BinaryFormatter();
					binaryFormatter.Serialize(serializationStream, (object)oList);
					flag = true;
				}
			}
			catch (Exception exception)
			{
				// The exception is logged under this method's name and swallowed, so callers learn
				// of the failure only through the false result.
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
				flag = false;
				return flag;
			}
			return flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SerializeDataEnc<T>(ref List<T> oList, string sFleN = "")
		{
			bool flag = false;
			try
			{
				AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider();
				// Key and IV both take the ASCII bytes of the same setting. Its byte length must
				// therefore be one that AES accepts for both, which means 16 bytes, because the IV
				// must match the 128-bit block. Any other length makes a setter throw, and the
				// catch below turns that into false.
				aesCryptoServiceProvider.Key = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
				aesCryptoServiceProvider.IV = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
				string text = (!string.IsNullOrEmpty(sFleN)) ? sFleN : GlobalObjects.GetAppPathSettingsPath();
				using (Stream stream = File.Open(text, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
				{
					// The CryptoStream is nested inside the file stream so that its disposal
					// writes the final padded block before the file is closed. If that final write
					// throws, the catch resets the result to false.
					using (CryptoStream cryptoStream = new CryptoStream(stream, aesCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						binaryFormatter.Serialize(cryptoStream, (object)oList);
						flag = true;
					}
				}
				// Clear releases the provider's key material. It is reached only on success,
				// because an exception jumps straight to the catch.
				aesCryptoServiceProvider.Clear();
				aesCryptoServiceProvider = null;
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
				flag = false;
				return flag;
			}
			return flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SerializeDataEnc<T>(ref ICollection<T> oHashSet, string sFleN = "")
		{
			bool flag = false;
			try
			{
				AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider();
				aesCryptoServiceProvider.Key = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
				aesCryptoServiceProvider.IV = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
				string text = (!string.IsNullOrEmpty(sFleN)) ? sFleN : GlobalObjects.GetAppPathSettingsPath();
				using (Stream stream = File.Open(text, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
				{
					using (CryptoStream cryptoStream = new CryptoStream(stream, aesCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						binaryFormatter.Serialize(cryptoStream, (object)oHashSet);
						flag = true;
					}
				}
				aesCryptoServiceProvider.Clear();
				aesCryptoServiceProvider = null;
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
				flag = false;
				return flag;
			}
			return flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SerializeDataEnc<T>(ref T obj, string sFleN = "")
		{
			bool flag = false;
			try
			{
				AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider();
				aesCryptoServiceProvider.Key = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
				aesCryptoServiceProvider.IV = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
				string text = (!string.IsNullOrEmpty(sFleN)) ? sFleN : GlobalObjects.GetAppPathSettingsPath();
				using (Stream stream = File.Open(text, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
				{
					using (CryptoStream cryptoStream = new CryptoStream(stream, aesCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						binaryFormatter.Serialize(cryptoStream, (object)obj);
						flag = true;
					}
				}
				aesCryptoServiceProvider.Clear();
				aesCryptoServiceProvider = null;
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
				flag = false;
				return flag;
			}
			return flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SerializeData<TKey, TValue>(ref Dictionary<TKey, TValue> oDictionary, string sFleN = "")
		{
			bool flag = false;
			try
			{
				string text = (!string.IsNullOrEmpty(sFleN)) ? sFleN : GlobalObjects.GetAppPathSettingsPath();
				using (Stream serializationStream = File.Open(text, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
				{
					BinaryFormatter binaryFormatter = new BinaryFormatter();
					binaryFormatter.Serialize(serializationStream, oDictionary);
					flag = true;
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
				flag = false;
				return flag;
			}
			return flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DeserializeDataEnc<T>(ref T obj, string sFleN)
		{
			bool flag = false;
			try
			{
				// A missing file returns false without touching obj and without logging, which
				// lets callers tell "no file yet" apart from a logged failure only by checking the
				// file themselves.
				if (File.Exists(sFleN))
				{
					AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider();
					aesCryptoServiceProvider.Key = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
					aesCryptoServiceProvider.IV = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
					using (Stream stream = File.Open(sFleN, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						lock (stream)
						{
							// The decryptor uses the same key and IV as the encryptors above. A
							// wrong key or a damaged file usually surfaces as a
							// CryptographicException for bad padding, which is logged and returns
							// false, leaving obj unchanged.
							using (CryptoStream stream2 = new CryptoStream(stream, aesCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Read))
							{
								BinaryFormatter obj2 = new BinaryFormatter();
								// A cast failure, for example a file written for another type,
								// throws InvalidCastException here and is handled the same way.
								T val = (T)obj2.Deserialize(stream2);
								if (val.GetType().Equals(typeof(T)))
								{
									obj = val;
								}
								else
								{
									obj = val;
								}
							}
						}
						stream.Dispose();
					}
					flag = true;
					aesCryptoServiceProvider.Clear();
					aesCryptoServiceProvider = null;
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
				flag = false;
				return flag;
			}
			GC.Collect();
			return flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DeserializeDataEnc<T>(ref ICollection<T> oICollection, string sFleN)
		{
			bool flag = false;
			try
			{
				if (File.Exists(sFleN))
				{
					AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider();
					aesCryptoServiceProvider.Key = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
					aesCryptoServiceProvider.IV = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
					using (Stream stream = File.Open(sFleN, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						lock (stream)
						{
							using (CryptoStream stream2 = new CryptoStream(stream, aesCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Read))
							{
								BinaryFormatter obj = new BinaryFormatter();
								ICollection<T> collection = (ICollection<T>)obj.Deserialize(stream2);
								// The test is on the exact runtime type. A stored List<T> is
								// copied into a fresh List<T> and the deserialized one is emptied.
								// Any other collection, including a class derived from List<T>, is
								// handed back as deserialized.
								if (collection.GetType().Equals(typeof(List<T>)))
								{
									oICollection = new List<T>(collection);
									collection.Clear();
									collection = null;
								}
								else
								{
									oICollection = collection;
								}
							}
						}
						stream.Dispose();
					}
					flag = true;
					aesCryptoServiceProvider.Clear();
					aesCryptoServiceProvider = null;
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
				flag = false;
				return flag;
			}
			GC.Collect();
			return flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DeserializeBinData<T>(ref T oObject, string sFleN)
		{
			bool flag = false;
			try
			{
				// No default path here, unlike the writers, so the caller must pass the name. A
				// null name makes File.Exists return false, and the method returns false.
				if (File.Exists(sFleN))
				{
					using (Stream serializationStream = File.Open(sFleN, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						oObject = (T)binaryFormatter.Deserialize(serializationStream);
					}
					flag = true;
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
				flag = false;
				return flag;
			}
			return flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DeserializeData<TKey, TValue>(ref Dictionary<TKey, TValue> oDictionary, string sFleN)
		{
			bool flag = false;
			try
			{
				if (File.Exists(sFleN))
				{
					using (Stream serializationStream = File.Open(sFleN, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						// The file must hold exactly a Dictionary<TKey, TValue> written by
						// SerializeData. Otherwise the cast throws and the method returns false
						// with oDictionary unchanged.
						oDictionary = (Dictionary<TKey, TValue>)binaryFormatter.Deserialize(serializationStream);
					}
					flag = true;
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
				flag = false;
				return flag;
			}
			return flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SerializeToXML<TKey, TValue>(Dictionary<TKey, TValue> oSerialzeObject, string sFleN)
		{
			// XmlSerializer cannot handle Dictionary<TKey, TValue> directly, so the dictionary is
			// wrapped in SerializableDictionary and handed to the overload below. The XML on disk
			// is therefore in that type's format.
			SerializableDictionary<TKey, TValue> oSerialzeObject2 = new SerializableDictionary<TKey, TValue>(oSerialzeObject);
			return SerializeToXML(oSerialzeObject2, sFleN);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SerializeToXML<TKey, TValue>(SerializableDictionary<TKey, TValue> oSerialzeObject, string sFleN)
		{
			bool flag = false;
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(SerializableDictionary<TKey, TValue>));
				// StreamWriter(path) creates or overwrites the file. There is no fallback path, so
				// sFleN must be a usable file name.
				using (TextWriter textWriter = new StreamWriter(sFleN))
				{
					xmlSerializer.Serialize(textWriter, oSerialzeObject);
					textWriter.Close();
					textWriter.Dispose();
				}
				flag = true;
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
			}
			return flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DeserializeFromXML<TKey, TValue>(ref Dictionary<TKey, TValue> oSerialzeObject, string sFleN)
		{
			SerializableDictionary<TKey, TValue> oDictObject = null;
			// Reads into a SerializableDictionary first and builds a new Dictionary from its
			// entries only on success. On failure the caller's dictionary is left as it was.
			if (DeserializeFromXML(ref oDictObject, sFleN))
			{
				oSerialzeObject = new Dictionary<TKey, TValue>(oDictObject);
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DeserializeFromXML<TKey, TValue>(ref SerializableDictionary<TKey, TValue> oDictObject, string sFleN)
		{
			bool result = false;
			try
			{
				XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
				// CheckCharacters = false stops the reader from rejecting characters outside the
				// XML character range, so text written with the same setting can be read back.
				xmlReaderSettings.CheckCharacters = false;
				XmlReaderSettings settings = xmlReaderSettings;
				// There is no File.Exists check, so a missing file throws FileNotFoundException,
				// which is logged and yields false.
				using (TextReader input = new StreamReader(sFleN))
				{
					using (XmlReader xmlReader = XmlReader.Create(input, settings))
					{
						XmlSerializer xmlSerializer = new XmlSerializer(typeof(SerializableDictionary<TKey, TValue>));
						oDictObject = (SerializableDictionary<TKey, TValue>)xmlSerializer.Deserialize(xmlReader);
					}
				}
				result = true;
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static T DeSerializeObject<T>(string xml)
		{
			XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
			xmlReaderSettings.CheckCharacters = false;
			XmlReaderSettings settings = xmlReaderSettings;
			using (StringReader input = new StringReader(xml))
			{
				using (XmlReader xmlReader = XmlReader.Create(input, settings))
				{
					XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
					return (T)xmlSerializer.Deserialize(xmlReader);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SerializeObjToXML<T>(T oSerialzeObject, string sFleN)
		{
			bool flag = false;
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
				using (StreamWriter streamWriter = new StreamWriter(sFleN))
				{
					StreamWriter stream = streamWriter;
					// CheckCharacters = false lets values containing characters invalid in XML be
					// written rather than throwing. Only readers with the same setting will accept
					// the output.
					XmlWriterSettings settings = new XmlWriterSettings
					{
						Indent = false,
						NewLineOnAttributes = false,
						CheckCharacters = false
					};
					using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
					{
						// The declaration is written as the first node before the serializer runs.
						// StreamWriter(path) encodes as UTF-8 by default, which matches the
						// declared encoding.
						xmlWriter.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
						xmlSerializer.Serialize(xmlWriter, oSerialzeObject);
						xmlWriter.Close();
					}
					streamWriter.Dispose();
				}
				flag = true;
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
			}
			return flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SerializeObjToXML<T>(T oSerialzeObject, string sFleN, string sXSLTPath)
		{
			bool flag = false;
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
				using (StreamWriter streamWriter = new StreamWriter(sFleN))
				{
					StreamWriter stream = streamWriter;
					XmlWriterSettings settings = new XmlWriterSettings
					{
						Indent = false,
						NewLineOnAttributes = false,
						CheckCharacters = false
					};
					using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
					{
						// sXSLTPath is placed inside single quotes as given, so a path that
						// contains a single quote would end the href value early.
						xmlWriter.WriteProcessingInstruction("xml", "type='text/xsl' href='" + sXSLTPath + "'");
						xmlSerializer.Serialize(xmlWriter, oSerialzeObject);
						xmlWriter.Close();
					}
					streamWriter.Dispose();
				}
				flag = true;
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
			}
			return flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string SerializeObjToXML<T>(T oSerialzeObject, bool addTopAttribute = true)
		{
			string empty = string.Empty;
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
				using (StringWriter textWriter = new StringWriter())
				{
					// With addTopAttribute false, the XML declaration is omitted, and the empty
					// prefix and namespace pair below suppresses the default xsi and xsd namespace
					// declarations on the root. For example, a Point class serializes to
					// "<Point>...</Point>" with no attributes added.
					using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, new XmlWriterSettings
					{
						OmitXmlDeclaration = !addTopAttribute,
						Indent = false,
						NewLineOnAttributes = false
					}))
					{
						if (!addTopAttribute)
						{
							XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
							namespaces.Add(string.Empty, string.Empty);
							xmlSerializer.Serialize(xmlWriter, oSerialzeObject, namespaces);
						}
						else
						{
							xmlSerializer.Serialize(xmlWriter, oSerialzeObject);
						}
						empty = textWriter.ToString();
					}
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
			}
			// Returns string.Empty on failure, so an empty result is the only signal that
			// serialization failed.
			return empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DeserializeObjectFromXML<T>(ref T oDictObject, string sFleN)
		{
			bool flag = false;
			if (File.Exists(sFleN))
			{
				try
				{
					string path = sFleN;
					XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
					xmlReaderSettings.CheckCharacters = false;
					// With no resolver and DTDs prohibited, a file that contains a DOCTYPE throws
					// XmlException. That is logged, and false is returned with oDictObject
					// unchanged.
					xmlReaderSettings.XmlResolver = null;
					xmlReaderSettings.ProhibitDtd = true;
					XmlReaderSettings settings = xmlReaderSettings;
					using (TextReader input = new StreamReader(path))
					{
						using (XmlReader xmlReader = XmlReader.Create(input, settings))
						{
							XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
							oDictObject = (T)xmlSerializer.Deserialize(xmlReader);
						}
						input.Dispose();
					}
					settings = null;
					flag = true;
				}
				catch (Exception exception)
				{
					// Unlike the other methods, this logs the file name rather than the method
					// name. A missing file returns false without any log entry.
					GlobalObjects.AppLogger.LogException(string.Format("Error reading Settings file {0}", sFleN), exception);
				}
			}
			return flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] SerializeDataEncrypted(byte[] bArrInput)
		{
			try
			{
				AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider();
				aesCryptoServiceProvider.Key = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
				aesCryptoServiceProvider.IV = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
				byte[] result;
				using (MemoryStream memoryStream = new MemoryStream())
				{
					// The CryptoStream is disposed before ToArray, so the final padded block is
					// already in memory. With the provider's default PKCS7 padding, a 20-byte
					// input gives 32 bytes, and a 16-byte input also gives 32, because a full
					// padding block is added.
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aesCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
					{
						cryptoStream.Write(bArrInput, 0, bArrInput.Length);
					}
					// MemoryStream.ToArray still works after the CryptoStream has closed the
					// memory stream, which is why it can be called here.
					result = memoryStream.ToArray();
				}
				aesCryptoServiceProvider.Clear();
				aesCryptoServiceProvider = null;
				return result;
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
				// Null is returned on any failure, including a null bArrInput, which throws when
				// its Length is read.
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] DeserializeDataEncrypted(byte[] bArrInput)
		{
			try
			{
				AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider();
				aesCryptoServiceProvider.Key = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
				aesCryptoServiceProvider.IV = Encoding.ASCII.GetBytes(GlobalObjects.ENCRYPTION_KEY);
				byte[] result;
				using (MemoryStream memoryStream = new MemoryStream())
				{
					lock (memoryStream)
					{
						// Decrypts by writing the ciphertext through a decryptor in write mode.
						// Padding is stripped when the CryptoStream is disposed, so 32 bytes from
						// the example above come back as the original 20.
						using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aesCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write))
						{
							cryptoStream.Write(bArrInput, 0, bArrInput.Length);
						}
					}
					result = memoryStream.ToArray();
				}
				aesCryptoServiceProvider.Clear();
				aesCryptoServiceProvider = null;
				return result;
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(MethodInfo.GetCurrentMethod().Name, exception);
				// A wrong key or input that is not a whole number of 16-byte blocks throws
				// CryptographicException, which is logged here and turned into null.
				return null;
			}
		}
	}
}
