/*
 * Exception that carries the path of a file missing on the server.
 */
using System;

namespace RestoreClient
{
    public class FileNotFoundOnServerException : Exception
    {
        public string FilePath { get; set; }
    }
}
