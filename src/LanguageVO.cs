/*
 * Language table row; language ids count up from English at 1001, so German is 1002.
 */
using UnityEngine;

public enum LanguageId
	{
		None,
		English = 1001,
		German,
		France,
		Spain,
		Japan,
		Chinese,
		Taiwan,
		Allien

	}

public struct LanguageVO
{
	public bool inited;
	public string id;
	public string file;
	public LanguageId languageId;	
}
