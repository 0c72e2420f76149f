using UnityEngine;
/// <summary>
/// EgoOptions UI for handling language option
/// </summary>
public class LanguageUI : BaseObject 
{
}
