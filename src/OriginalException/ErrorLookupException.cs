/*
 * Exception carrying a search return code, such as -1 or -6, together with its message.
 */
using System;

namespace ErrorSearch.OriginalException
{
    /// <summary>
    /// エラー検索で発生した例外
    /// </summary>
    public class ErrorLookupException : Exception
    {
        /// <summary>
        /// エラー検索の戻り値
        /// </summary>
        public int ErrorCode { get; }

        public ErrorLookupException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }
    }
}
