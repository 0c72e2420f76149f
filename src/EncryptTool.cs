/*
 * Reversible encoding of saved values (tape count, bought flags) so they are not stored as plain
 * text: the UTF-8 bytes written as Base64. decode never throws: text that is not Base64 (the
 * unencoded defaults "" and "false") decodes to the empty string.
 */
using System;
using System.Text;
using UnityEngine;

public static class EncryptTool {

	public static string encode(string s){
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(s ?? string.Empty));
	}

	public static string decode(string s){
		if(string.IsNullOrEmpty(s)){
			return string.Empty;
		}
		try{
			return Encoding.UTF8.GetString(Convert.FromBase64String(s));
		}catch(FormatException){
			return string.Empty;
		}
	}
}
