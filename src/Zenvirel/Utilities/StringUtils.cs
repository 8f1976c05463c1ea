/*
 * Static string helpers: null-or-empty tests, and Truncate, which shortens text longer than width
 * and marks the cut with three dots.
 */
namespace Zenvirel.Utilities {
	public class StringUtils {
		
		public static bool IsNullOrEmpty( string value ) {
			return value == null || value.Length == 0;
		}

		public static bool IsNotEmpty( string value ) {
			return ! IsNullOrEmpty( value );
		}

		// -------------------------------------------------------------------------
		public static string Truncate( string text, int width) {
			if( text.Length > width) {
				// "abcdef" at width 5 gives "ab...", and at width 2 gives "ab" without dots.
				if( width >= "...".Length ) {
					text = text.Substring(0, width - "...".Length);
					text += "...";
				}
				else {
					text = text.Substring(0, width);
				}
			}
			return text;
		}
	}
}
