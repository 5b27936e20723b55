// ゲームのクライアント画面の代わり（スタブ）。本物はゲームのウィンドウを読み取るが、
// ここでは作業フォルダの GameWindow.txt を読み、戦場の一覧と陣の状況を返す。
using System;
using System.IO;
using System.Linq;
using Evreren.Library.Kancolle;
using Evreren.Library.Type;

namespace GameWindow
{
    /// <summary>
    /// 画面に映る戦場
    /// </summary>
    /// <param name="Name">戦場名</param>
    /// <param name="Defenseer">守り手側の国家</param>
    /// <param name="Attackers">攻め手側の国家</param>
    public record BattleField(string Name, Nation Defenseer, Nation[] Attackers);

    /// <summary>
    /// GameWindow.txt をゲームの画面として読む
    /// </summary>
    public static class GameClient
    {
        private const string FilePath = "GameWindow.txt";

        /// <summary>
        /// 「戦場 戦場名 守り手 攻め手…」の行から戦場の一覧を返す
        /// </summary>
        public static BattleField[] GetBattleFields()
        {
            return ReadLines("戦場")
                .Select(words => new BattleField(words[1], Enum.Parse<Nation>(words[2]), words.Skip(3).Select(Enum.Parse<Nation>).ToArray()))
                .ToArray();
        }

        /// <summary>
        /// 「陣 順番 攻か守を18個」の行から、各陣を攻め手側が持つかを返す。その行が無ければnull
        /// </summary>
        public static bool[] GetJinStatus(int order)
        {
            return ReadLines("陣")
                .Where(words => words[1] == order.ToString())
                .Select(words => string.Concat(words.Skip(2)).Select(letter => letter == '攻').ToArray())
                .FirstOrDefault();
        }

        private static string[][] ReadLines(string head)
        {
            if (!File.Exists(FilePath))
            {
                throw new GameWindowNotFoundException($"ゲームの画面が見つかりません: {FilePath}");
            }

            return File.ReadAllLines(FilePath)
                .Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                .Where(words => words.Length > 0 && words[0] == head)
                .ToArray();
        }
    }
}
