/*
 * MD5 of a text for the online scripts (register, scoreSync, changeName, HS2): the UTF-8 bytes of
 * the text are hashed and the digest is returned as 32 lower-case hex digits, the form the score
 * server compares passwords and hashes in.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class Md5
{
	public static string Md5Sum ( string strToEncrypt  ){
		byte[] bytes = new UTF8Encoding().GetBytes(strToEncrypt ?? "");
		byte[] hashBytes;
		using (MD5 md5 = MD5.Create()){
			hashBytes = md5.ComputeHash(bytes);
		}
		StringBuilder hashString = new StringBuilder(32);
		for (int i = 0; i < hashBytes.Length; i++){
			hashString.Append(hashBytes[i].ToString("x2"));
		}
		return hashString.ToString();
	}
}
