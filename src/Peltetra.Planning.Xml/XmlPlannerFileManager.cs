/*
 * Opens files for the planner's translator and output writer, which Plan builds around one shared
 * instance. Expected file-system exceptions become localized error messages on the run's message
 * manager, and null is returned instead of throwing. Callers must check for a null stream and read
 * the message collection for the reason. The resources and message manager are supplied once at
 * construction.
 */
using System;
using System.IO;
using System.Security;

namespace Peltetra.Planning.Xml
{
    internal sealed class XmlPlannerFileManager
    {
        private readonly Resources _resources;
        private readonly XmlPlannerMessageManager _messages;

        internal XmlPlannerFileManager(Resources resources, XmlPlannerMessageManager messages)
        {
            _resources = resources;
            _messages = messages;
        }

        /// <exception cref="SecurityException">
        /// the caller does not have the required permission.
        /// </exception>
        internal Stream OpenRead(string path)
        {
            Stream stream = null;

            // Only the listed exceptions are caught. A SecurityException, or any other IOException
            // such as a locked file, propagates to the caller.
            try
            {
                stream = File.OpenRead(path);
            }
            catch (UnauthorizedAccessException)
            {
                _messages.AddError(_resources.GetInsufficientReadPermissions(path));
            }
            catch (System.ArgumentException)
            {
                _messages.AddError(_resources.GetInvalidPath(path));
            }
            catch (PathTooLongException)
            {
                _messages.AddError(_resources.GetInvalidPath(path));
            }
            catch (DirectoryNotFoundException)
            {
                _messages.AddError(_resources.GetInvalidPath(path));
            }
            catch (FileNotFoundException)
            {
                // A missing file gets its own message, while the bad-path cases above and below
                // share the invalid-path message.
                _messages.AddError(_resources.GetFileNotFound(path));
            }
            catch (System.NotSupportedException)
            {
                _messages.AddError(_resources.GetInvalidPath(path));
            }

            return stream;
        }

        /// <exception cref="SecurityException">
        /// the caller does not have the required permission.
        /// </exception>
        internal Stream OpenWrite(string path, bool overwrite)
        {
            Stream stream = null;

            try
            {
                // This existence check decides the overwrite rule. When overwrite is false, an
                // existing file is left untouched and null is returned with a file-already-exists
                // error.
                if (File.Exists(path))
                {
                    if (overwrite)
                    {
                        // Deleting first makes the OpenOrCreate below start from an empty file.
                        // OpenOrCreate does not truncate, so a shorter plan written over a longer
                        // old file would otherwise leave trailing bytes.
                        File.Delete(path);
                        stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
                    }
                    else
                    {
                        _messages.AddError(_resources.GetFileAlreadyExists(path));
                    }
                }
                else
                {
                    // FileShare.None keeps other handles from opening the file while the plan is
                    // written.
                    stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
                }
            }
            catch (UnauthorizedAccessException)
            {
                _messages.AddError(_resources.GetInsufficientWritePermissions(path));
            }
            catch (System.ArgumentException)
            {
                _messages.AddError(_resources.GetInvalidPath(path));
            }
            catch (PathTooLongException)
            {
                _messages.AddError(_resources.GetInvalidPath(path));
            }
            catch (DirectoryNotFoundException)
            {
                _messages.AddError(_resources.GetInvalidPath(path));
            }
            catch (IOException)
            {
                // Any other IOException, including one thrown by File.Delete, is reported as the
                // file not being writable. PathTooLongException and DirectoryNotFoundException
                // derive from IOException, so their handlers must stay ahead of this one.
                _messages.AddError(_resources.GetFileCanNotBeWritten(path));
            }
            catch (SecurityException)
            {
                _messages.AddError(_resources.GetInsufficientWritePermissions(path));
            }
            catch (System.NotSupportedException)
            {
                _messages.AddError(_resources.GetInvalidPath(path));
            }

            return stream;
        }
    }
}
