using System;
using System.IO;
using System.Text;

namespace Zenvirel.Utilities {
	
	public sealed class FileUtils {
        
        /// <summary>
        /// Prevents the emplicity clas instantiation.
        /// </summary>
        private FileUtils(){
        }
        
        #region File System Modification
		/// <summary>
		/// Moves the file specified by the given path to the
		/// target path.
		/// </summary>
		public static void MoveFile( string sourcePath, string targetPath) {
			if( sourcePath == targetPath ) {
				return;
			}
			// The target is deleted first because File.Move fails when the target exists. It is
			// kept when the source is missing, and when both paths name the same file on a
			// case-insensitive file system.
			if( File.Exists( sourcePath ) && ! string.Equals( Path.GetFullPath( sourcePath ),
				Path.GetFullPath( targetPath ), StringComparison.OrdinalIgnoreCase ) ) {
				DeleteFile( targetPath );
			}

            string directoryName = Path.GetDirectoryName( Path.GetFullPath( targetPath ) );
			EnsureDirectoryExists( directoryName );
			File.Move( sourcePath, targetPath );
		}

		/// <summary>
		/// Deletes a file from the disk if it exists.
		/// </summary>
		public static void DeleteFile( string path) {
			DeleteFile( path, false);
		}

		/// <summary>
		/// Deletes a file from the disk if it exists.
		/// </summary>
		public static void DeleteFile( string path, bool backup) {
            
			// The backup flag has no effect on what is done here.
			if( File.Exists( path ) ) {
				File.Delete( path );
			}
		}

		/// <summary>
		/// Creates the given directory if it does not already exist.
		/// </summary>
		public static void EnsureDirectoryExists( string directory ) {
			if( ! Directory.Exists( directory ) ) {
				Directory.CreateDirectory( directory );
			}
		}
		#endregion File System Modification

        // -----------------------------------------------------------------
		/// <summary>
		/// Gets the source file name from the source URI.
		/// </summary>
		public static string GetFileNameFromUri( Uri uri ) {
			// The last segment keeps any percent-escapes and is empty for a URI ending in '/'.
			return uri.Segments[ uri.Segments.Length - 1 ];
		}

        // -----------------------------------------------------------------
        /// <summary>
        /// Replaces illegal Windows File System path with ambiguous-safe characters.
        /// </summary>
        public static string PathEncode( string text) {
          	// Spaces are trimmed both before and after, since replacing '?' with a space can leave
          	// new edge spaces.
          	StringBuilder sb = new StringBuilder( text.Trim(' ') );
         	foreach( char invalidChar in Path.InvalidPathChars ) {
              		sb.Replace( invalidChar, '#');
           	}
           	sb.Replace( '*', '#');
		// The drive colon is replaced too, so this suits single names, not full paths.
		sb.Replace( ':', '-');
           	sb.Replace( '/', ';');
	      	sb.Replace( '\\', ';');
	        sb.Replace( '?', ' ');
        	return sb.ToString().Trim(' ');
	}

    }
}
