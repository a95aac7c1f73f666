/*
 * Recursive file and folder helpers plus two string-length sorts, all static and stateless.
 * DeleteDirectory empties a folder depth-first and reports any failure as false instead of
 * throwing. CopyDirectory mirrors a tree, overwriting files. DeleteSVNFile walks a tree and
 * removes every ".svn" folder, using DeleteDirectory to empty each one before removing it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace iDAM
{
    /// <summary>
    /// ファイル・フォルダ操作の補助
    /// </summary>
    static class HelpLib
    {
        /// <summary>
        /// フォルダの中身を削除する（フォルダ自身は残す）
        /// </summary>
        public static bool DeleteDirectory(string path)
        {
            // Any exception in this call or a nested one returns false, and whatever was already
            // deleted stays deleted.
            try
            {
                foreach (string file in Directory.GetFiles(path))
                {
                    // Clears read-only and other attributes first, because File.Delete throws on a
                    // read-only file.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                foreach (string dir in Directory.GetDirectories(path))
                {
                    // Subfolders are emptied by recursion before Directory.Delete, which without
                    // the recursive flag needs an empty folder.
                    if (!DeleteDirectory(dir))
                        return false;
                    Directory.Delete(dir);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// フォルダの中身をコピーする（.svn を含む、上書き）
        /// </summary>
        public static void CopyDirectory(string sourceDirName, string destDirName)
        {
            // CreateDirectory does nothing if the folder already exists, so copying into an
            // existing tree merges into it.
            Directory.CreateDirectory(destDirName);
            foreach (string file in Directory.GetFiles(sourceDirName))
            {
                File.Copy(file, Path.Combine(destDirName, Path.GetFileName(file)), true);
            }
            foreach (string dir in Directory.GetDirectories(sourceDirName))
            {
                CopyDirectory(dir, Path.Combine(destDirName, Path.GetFileName(dir)));
            }
        }

        /// <summary>
        /// 短い順に並べる
        /// </summary>
        public static void SortStringListLengthSmall(List<string> list)
        {
            // List.Sort is not stable, so strings of equal length may come out in any order.
            list.Sort((a, b) => a.Length.CompareTo(b.Length));
        }

        /// <summary>
        /// 長い順に並べる
        /// </summary>
        public static void SortStringListLengthLarge(List<string> list)
        {
            // The comparer's operands are swapped, giving descending length.
            list.Sort((a, b) => b.Length.CompareTo(a.Length));
        }

        /// <summary>
        /// .svn フォルダをすべて削除する
        /// </summary>
        public static void DeleteSVNFile(string path)
        {
            foreach (string dir in Directory.GetDirectories(path))
            {
                // Only a folder named exactly ".svn" matches; the comparison is case-sensitive.
                if (Path.GetFileName(dir).CompareTo(".svn") == 0)
                {
                    DeleteDirectory(dir);
                    // The folder must be empty by this point, or Directory.Delete throws.
                    Directory.Delete(dir);
                }
                else
                {
                    // Only folders other than ".svn" are searched further; a ".svn" folder is
                    // removed without descending into it.
                    DeleteSVNFile(dir);
                }
            }
        }
    }
}
