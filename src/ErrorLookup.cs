/*
 * Looks up error codes in a tab-separated file beside the executable and hands the results over in
 * three calls. SearchExecute filters the rows, keeps the matches in static state, and reports
 * their count and the maximum length of each field. AllocateStringData builds blank ErrorInfo
 * objects of those lengths, and SearchResult copies the kept matches into them. Every
 * SearchExecute replaces the shared matches, even one that fails, so SearchResult must follow the
 * search whose count it receives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ErrorSearch
{
    /// <summary>
    /// エラー情報の検索（実行ファイルと同じフォルダの ErrorList.tsv を読む）
    /// </summary>
    public static class ErrorLookup
    {
        /// <summary>
        /// データファイルの列：コード、言語、カテゴリ、モジュール、説明、原因、対処
        /// </summary>
        internal const int CodeCol = 0, LangCol = 1, CategoryCol = 2, ModuleCol = 3;

        /// <summary>
        /// ErrorInfo の 6 項目に対応する列
        /// </summary>
        private static readonly int[] s_fieldCols = { CodeCol, CategoryCol, ModuleCol, 4, 5, 6 };

        /// <summary>
        /// データファイルのパス
        /// </summary>
        internal static string DataFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorList.tsv");

        /// <summary>
        /// 直前の SearchExecute で見つかった行
        /// </summary>
        private static List<string[]> s_matches = new List<string[]>();

        /// <summary>
        /// データファイルの行を列に分けて返す（見出し行を除く）。読めない場合は null
        /// </summary>
        internal static List<string[]> ReadDataFile()
        {
            try
            {
                // Drops the header line and blank lines, then splits each line on tabs; a file
                // holding only a header yields an empty list, not null.
                return File.ReadLines(DataFilePath, Encoding.UTF8).Skip(1).Where(line => line != "")
                    .Select(line => line.Split('\t')).ToList();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return null;
            }
        }

        /// <summary>
        /// エラーコードを検索し、該当件数と各項目の最大長を返す
        /// </summary>
        /// <returns>0：正常、-1：データファイルを読めない、-6：エラーコードの形式が不正</returns>
        public static int SearchExecute(string code, string moduleList, string categoryList, string lang, out int dataNum, int[] lengths)
        {
            dataNum = 0;
            s_matches.Clear();
            // The code must be exactly 0x plus eight hex digits: 0x1A2B3C4D passes, while
            // 0X1A2B3C4D and 0x1A2B3C return -6.
            if (!Regex.IsMatch(code, @"\A0x[0-9A-Fa-f]{8}\z"))
            {
                return -6;
            }
            List<string[]> rows = ReadDataFile();
            if (rows == null)
            {
                return -1;
            }

            // Splitting an empty list yields one empty name, so only rows whose column is empty
            // match.
            string[] modules = moduleList.Split(',');
            string[] categories = categoryList.Split(',');
            // The code is compared ignoring case, so 0x0000abcd finds a row written 0x0000ABCD;
            // language, category and module must match exactly.
            s_matches.AddRange(rows.Where(row => string.Equals(row[CodeCol], code, StringComparison.OrdinalIgnoreCase)
                && row[LangCol] == lang && categories.Contains(row[CategoryCol]) && modules.Contains(row[ModuleCol])));

            for (int i = 0; i < s_fieldCols.Length; i++)
            {
                // lengths must hold at least six entries. For matches whose description columns
                // have 12 and 30 characters, lengths[3] becomes 30; with no match, DefaultIfEmpty
                // gives 0.
                lengths[i] = s_matches.Select(row => row[s_fieldCols[i]].Length).DefaultIfEmpty(0).Max();
            }
            dataNum = s_matches.Count;
            return 0;
        }

        /// <summary>
        /// 検索結果の格納領域を各項目の最大長で確保する
        /// </summary>
        public static void AllocateStringData(ref ErrorInfo[] list, int[] lengths)
        {
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = new ErrorInfo();
                StringData[] fields = list[i].Fields;
                for (int j = 0; j < fields.Length; j++)
                {
                    fields[j].data = new string(' ', lengths[j]);
                }
            }
        }

        /// <summary>
        /// 直前の SearchExecute で見つかった行をファイルの順に格納する
        /// </summary>
        /// <returns>0：正常、-2：件数が検索結果と異なる</returns>
        public static int SearchResult(int dataNum, ErrorInfo[] list)
        {
            // This rejects a count from an older search; list needs at least dataNum non-null
            // elements.
            if (dataNum != s_matches.Count)
            {
                return -2;
            }
            for (int i = 0; i < dataNum; i++)
            {
                StringData[] fields = list[i].Fields;
                for (int j = 0; j < fields.Length; j++)
                {
                    fields[j].data = s_matches[i][s_fieldCols[j]];
                }
            }
            return 0;
        }
    }
}
