/*
 * Exception type that adds nothing to Exception beyond a constructor that takes only a message.
 */
using System;

namespace Evreren.Library.Kancolle
{
    /// <summary>
    /// ゲームのウィンドウが見つからないときに投げられる
    /// </summary>
    public class GameWindowNotFoundException : Exception
    {
        public GameWindowNotFoundException(string message) : base(message)
        {
        }
    }
}
