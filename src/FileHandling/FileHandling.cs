/*
 * Deletes a file and turns five kinds of expected failure into a console message and a false
 * result. Callers can then pick another path instead of handling exceptions.
 */
using System;
using System.IO;

namespace FileHandling
{
    static public class FileHandling
    {
        public static bool TryToDelete(string fileFullPath)
        {
            try
            {
                // File.Delete does not throw when the file is absent, so a missing file still
                // returns true. Exception types other than the five caught below still reach the
                // caller.
                File.Delete(fileFullPath);
                return true;
            }
            catch (System.NotSupportedException)
            {
                Console.WriteLine("The output file or path is an invalid format.");
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                Console.WriteLine("User does not have permission to delete and re-create output file.");
                return false;
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                Console.WriteLine("The output file or path on disk is invalid.");
                return false;
            }
            catch (System.IO.PathTooLongException)
            {
                Console.WriteLine("The output file path or filename is too long. Paths must be less than 248 characters, and " +
                    "file names must be less than 260 characters.");
                return false;
            }
            catch (System.IO.IOException)
            {
                // IOException is the base of the two handlers above, so it must stay last. Any
                // other I/O failure lands here and is reported as the file being in use.
                Console.WriteLine("The output file is in use. Cannot delete.");
                return false;
            }
        }
    }
}
