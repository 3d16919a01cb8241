/*
 * Keeps int-keyed float, int and string values in three hashtables. While enabled, each value is
 * stored as the Base64 AES ciphertext of its text form, under a random key and IV made for this
 * instance. Setters encrypt, and getters decrypt and parse; the keys and the Rijndael object are
 * created lazily on first use. When disabled, values are stored raw with weakEncryption added.
 * Update periodically rebuilds each table as a new object with the same contents.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using System.IO;

public class EncryptedData {
	string k1 = string.Empty; // for AES IV: must be 16 chars length
	string k2 = string.Empty; // for AES Key: must be 32 chars length
	
	public bool enabled = true;
	private int weakEncryption = 0;
	
	private Rijndael aes;
	private ICryptoTransform aesEncryptor;
	private ICryptoTransform aesDecryptor;
	
	float updateTime = 0.0f;
	Hashtable hashFloats = new Hashtable();
	Hashtable hashInts = new Hashtable();
	Hashtable hashStrings = new Hashtable();
	
	public EncryptedData() {}
	
	public void Setup()
	{
		k1 = RandomString(16);
		k2 = RandomString(32);
	}
	
	string RandomString(int size)
	{
		StringBuilder strBuilder = new StringBuilder();
		byte[] bytes = new byte[size];
		RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
		rng.GetBytes(bytes);
		char ch;
		for(int i = 0; i < size; i++) {
			// Masking each random byte to 7 bits keeps every char ASCII, so Encoding.ASCII later
			// yields exactly 16 IV bytes and 32 key bytes, which is a 256-bit key.
			ch = Convert.ToChar(bytes[i] & 0x7F);
			strBuilder.Append(ch);
		}
		return strBuilder.ToString();
	}
	
	public void Update(float deltaTime)
	{
		if(!enabled) return;
		
		updateTime += deltaTime;
		// Once more than 2 seconds have built up, each table is copied into a fresh Hashtable with
		// its values as strings, and 2 is subtracted so leftover time carries over; for example,
		// 1.5 + 0.7 = 2.2 triggers a rebuild and leaves 0.2. Keys must be ints, or the cast
		// throws.
		if(updateTime > 2.0f) 
		{
			Hashtable hashFloatsNew = new Hashtable(hashFloats.Count);
			
			foreach (DictionaryEntry item in hashFloats)
			{
				int id = (int)item.Key;
				string val = item.Value.ToString();
				hashFloatsNew[id] = val;
			}
			hashFloats = hashFloatsNew;
			
			Hashtable hashIntsNew = new Hashtable(hashInts.Count);
			foreach (DictionaryEntry item in hashInts)
			{
				int id = (int)item.Key;
				string val = item.Value.ToString();
				hashIntsNew[id] = val;
			}
			hashInts = hashIntsNew;
			
			Hashtable hashStringsNew = new Hashtable(hashStrings.Count);
			foreach (DictionaryEntry item in hashStrings)
			{
				int id = (int)item.Key;
				string val = item.Value.ToString();
				hashStringsNew[id] = val;
			}
			hashStrings = hashStringsNew;
			
			updateTime -= 2.0f;
		}
	}
	
	public float SetFloat(int id, float val)
	{
		// Disabled mode stores a boxed number, which GetFloat unboxes with a float cast; the
		// setter returns the caller's original value either way.
		if(!enabled) hashFloats[id] = val + weakEncryption;
		else hashFloats[id] = Encrypt(val.ToString());
		return val;
	}
	
	public float GetFloat(int id)
	{
		if(!enabled) return (hashFloats[id]==null) ? 0 : (float)hashFloats[id] - weakEncryption;
		
		string val = (string)hashFloats[id];
		// An id that was never set, or that holds an empty string, reads back as zero.
		if(val == null || val == string.Empty) return 0.0f;
		// The parse uses the same culture as the ToString call in SetFloat.
		return float.Parse(Decrypt(val));
	}
	
	public int SetInt(int id, int val)
	{
		if(!enabled) hashInts[id] = val + weakEncryption;
		else hashInts[id] = Encrypt(val.ToString());
		return val;
	}
	
	public int GetInt(int id)
	{
		if(!enabled) return (hashInts[id]==null) ? 0 : (int)hashInts[id] - weakEncryption;
		
		string val = (string)hashInts[id];
		if(val == null || val == string.Empty) return 0;
		return int.Parse(Decrypt(val));
	}
	
	public string SetString(int id, string val)
	{
		if(!enabled) hashStrings[id] = val;
		else hashStrings[id] = Encrypt(val);
		return val;
	}
	
	public string GetString(int id)
	{
		if(!enabled) return (hashStrings[id]==null) ? string.Empty : (string)hashStrings[id];
		
		string val = (string)hashStrings[id];
		if(val == null || val == string.Empty) return string.Empty;
		return Decrypt(val);
	}
	
	string Encrypt(string data)
	{
		// Empty input maps to empty output, which the getters treat as unset.
		if(data == null || data == string.Empty) return string.Empty;
		if(!enabled) return data;
		
		if(k1 == string.Empty) Setup();
		
		if(aes == null) 
		{
			aes = Rijndael.Create();
			aes.Padding = PaddingMode.PKCS7;
			aes.IV = Encoding.ASCII.GetBytes(k1);
			aes.Key = Encoding.ASCII.GetBytes(k2);
		}
		// A new encryptor is made on each call from the shared aes, which keeps the same key and
		// IV, so equal inputs give equal ciphertext.
		aesEncryptor = aes.CreateEncryptor();

		// Encoding.Unicode is UTF-16 with two bytes per char, and Decrypt decodes with the same
		// encoding.
		byte[] b = Encoding.Unicode.GetBytes(data);
		MemoryStream mStream = new MemoryStream();
		CryptoStream cStream = new CryptoStream(mStream, aesEncryptor, CryptoStreamMode.Write);
		
		// encrypt...
		cStream.Write(b, 0, b.Length);
		cStream.FlushFinalBlock();
		cStream.Close();
		
		byte[] encB = mStream.ToArray();
		mStream.Close();
		
		return Convert.ToBase64String(encB);
	}
	
	/// <summary>
	/// Decrypt a Base64 string using AES-256 algorithm (Rijndael) 
	/// </summary>
	string Decrypt(string data)
	{
		if(data == null || data == string.Empty) return string.Empty;
		if(!enabled) return data;
		
		if(k1 == string.Empty) Setup();
			
		byte[] encB = Convert.FromBase64String(data);
		// Inputs shorter than 8 bytes throw here, and malformed Base64 already throws in
		// FromBase64String.
		if (encB.Length < 8) throw new ArgumentException("Invalid input data");
		
		if(aes == null) 
		{
			aes = Rijndael.Create();
			aes.Padding = PaddingMode.PKCS7;
			aes.IV = Encoding.ASCII.GetBytes(k1);
			aes.Key = Encoding.ASCII.GetBytes(k2);
		}
		aesDecryptor = aes.CreateDecryptor();
		
		MemoryStream mStream = new MemoryStream();
		CryptoStream cStream = new CryptoStream(mStream, aesDecryptor, CryptoStreamMode.Write);
				
		// decrypt...
		cStream.Write(encB, 0, encB.Length);
		cStream.FlushFinalBlock();
		cStream.Close();

		byte[] dB = mStream.ToArray();
		mStream.Close();
		
		return Encoding.Unicode.GetString(dB);
	}
}
