/*
 * Fills numbered {n} placeholders in a string from a list of parameters.
 */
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
		string[] segments = originalText.Split( '{' );
		if ( segments.Length == 0 ) {
			return originalText;
		}

		// Text before the first '{' is kept unchanged, and each later segment begins with a
		// placeholder index.
		string result = segments[0];
		for ( int i = 1; i < segments.Length; ++i ) {
			string[] parts = segments[i].Split( new char[] { '}' }, 2 );
			int index = -1;
			// For example, "Hi {0}!" with ["Ann"] gives "Hi Ann!"; a non-numeric or out-of-range
			// index drops the placeholder but keeps the text after '}'.
			if ( int.TryParse( parts[0], out index ) && index >= 0 && index < parameters.Count ) {
				result += parameters[index];
			}
			if ( parts.Length > 1 ) {
				result += parts[1];
			}
		}
		return result;
	}
}
