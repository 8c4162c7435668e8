using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class UILabelParameters : MonoBehaviour {

	public List<string> Parameters;

	public static string GetParameterText( string originalText, List<string> parameters ) {
		if ( String.IsNullOrEmpty( originalText ) || parameters == null || !originalText.Contains("{") || parameters.Count == 0 ) {
			return originalText;
		}
		string[] text = originalText.Split( '{' );
		if ( text.Length == 0 ) {
			return originalText;
		}

		string text2 = text[0];
		for ( int i = 1; i < text.Length; ++i ) {
			string[] second = text[i].Split( new char[] { '}' }, 2 );
			int num = -1;
			// "{1} left" with values ["a","b"] gives "b left". An index that fails to parse or is
			// out of range is dropped with its braces.
			if ( int.TryParse( second[0], out num ) && num >= 0 && num < parameters.Count ) {
				text2 += parameters[num];
			}
			if ( second.Length > 1 ) {
				text2 += second[1];
			}
		}
		return text2;
	}
}
