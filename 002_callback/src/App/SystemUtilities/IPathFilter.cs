/*
 * Declares a boolean check of a path paired with a FileHandle.
 */
namespace App.SystemUtilities {
	internal interface IPathFilter {
		bool IsPathAllowed(FileHandle handle, string path);
	}
}
