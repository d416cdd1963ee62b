/*
 * Declares a boolean check of whether a FileHandle's request passes.
 */
namespace App.SystemUtilities {
	internal interface IRequestFilter {
		bool IsRequestAllowed(FileHandle handle);
	}
}
