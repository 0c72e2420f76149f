/*
 * Reversible encoding of saved values (tape count, bought flags) so they are not stored as plain
 * text: UTF-8 bytes plus a check byte, XORed with a fixed key and written as Base64.
 * decode never throws: text that is not a valid encoding (the unencoded defaults "" and "false",
 * or an edited value) decodes to the empty string.
 */
using System;
using System.Text;
using UnityEngine;

public static class EncryptTool {

	private static readonly byte[] key=Encoding.UTF8.GetBytes("EgoTape#Store");

	public static string encode(string s){
		if(s==null){
			s=string.Empty;
		}
		byte[] plain=Encoding.UTF8.GetBytes(s);
		byte[] data=new byte[plain.Length+1];
		Array.Copy(plain,data,plain.Length);
		data[plain.Length]=Check(plain,plain.Length);
		Mask(data);
		return Convert.ToBase64String(data);
	}

	public static string decode(string s){
		if(string.IsNullOrEmpty(s)){
			return string.Empty;
		}
		byte[] data=new byte[s.Length];
		int length;
		if(!Convert.TryFromBase64String(s,data,out length) || length<1){
			return string.Empty;
		}
		Array.Resize(ref data,length);
		Mask(data);
		if(data[length-1]!=Check(data,length-1)){
			return string.Empty;
		}
		try{
			return new UTF8Encoding(false,true).GetString(data,0,length-1);
		}catch(ArgumentException){
			return string.Empty;
		}
	}

	private static void Mask(byte[] data){
		for(int i=0;i<data.Length;i++){
			data[i]^=(byte)(key[i%key.Length]+i);
		}
	}

	private static byte Check(byte[] data,int count){
		int sum=0x5A;
		for(int i=0;i<count;i++){
			sum=(sum*31+data[i])&0xFF;
		}
		return (byte)sum;
	}
}
