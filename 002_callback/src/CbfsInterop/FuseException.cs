using System;

namespace CbfsInterop
{
    /// <summary>
    /// The error a v26 core raises: a code and a message. Its callers read them under several names.
    /// </summary>
    internal class FuseException : Exception
    {
        private readonly int code;

        public FuseException(int code, string message) : base(message)
        {
            this.code = code;
        }

        public FuseException(Exception inner, int code, string message) : base(message, inner)
        {
            this.code = code;
        }

        public int GetCode() => code;
        public int GetErrorCode() => code;
        public string GetMessage() => Message;
        public string GetMessageText() => Message;
        public string GetDescription() => Message;
        public string GetErrorMessage() => Message;
    }
}
