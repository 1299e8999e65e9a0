/*
 * Builds anagram word groups from a text asset when the component starts. Lines are read, gathered
 * into a list, grouped so that each group holds words with the same letters, and appended in
 * lowercase to levels.txt. The grouping methods consume the list they are given, removing words as
 * they place them. Letter comparison sorts characters with the shared in-place selection sort.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class StrUtils : MonoBehaviour
{
    public TextAsset texAsset;
    // Start is called before the first frame update
    void Start()
    {
        // No length is passed, so every line is kept, and FilteredStr uses its default threshold
        // of 1: a group is written when its comma-joined text is longer than one character, so a
        // lone 'ab' is written.
        WriteToFile(FilteredStr(ListOfWords(ReadAllLines(texAsset))), "levels.txt");
        Debug.Log("Finished.");
    }

    /// <summary>
    /// A positive length keeps only words of exactly that many characters; zero or a negative value
    /// keeps every word, empty ones included.
    /// </summary>
    List<string> ListOfWords(string[] words, int length = 0)
    {
        List<string> lst = new List<string>();

        for (int i = 0; i < words.Length; i++)
        {
            if (length > 0)
            {
                if (words[i].Length == length)
                {
                    lst.Add(words[i]);
                }
            }
            else
            {
                lst.Add(words[i]);
            }
        }

        return lst;
    }

    void WriteToFile(List<string> lst, string path)
    {
        // The true argument opens the file for appending, so each run adds to an existing
        // levels.txt; a relative path resolves against the process working directory.
        StreamWriter writer = new StreamWriter(path, true);
        for (int i = 0; i < lst.Count; i++)
        {
            writer.WriteLine(lst[i].ToLower());
        }
        writer.Close();
    }

    /// <summary>
    /// Takes the first remaining word as a key and moves every later word with the same letters but
    /// different text, ignoring case, into a comma-joined group. For example, 'tea', 'cat', 'Eat'
    /// gives 'tea,Eat' and then 'cat'. A word equal to the key ignoring case stays behind and later
    /// starts its own group. The caller's list ends empty.
    /// </summary>
    List<string> FilteredStr(List<string> lst, int length = 1)
    {
        List<string> tempLst = new List<string>();

        int num = lst.Count;
        int collector = 0;

        while (lst.Count > 0)
        {
            string str = string.Empty;
            string fStr = string.Empty;

            str = lst[0];
            fStr = lst[0];
            lst.RemoveAt(0);

            // i advances only when nothing is removed, because RemoveAt shifts the next word into
            // slot i.
            for (int i = 0; i < lst.Count; )
            {
                if (SameLettersInStr(fStr, lst[i]) && fStr.ToLower() != lst[i].ToLower())
                {
                    str += ("," + lst[i]);
                    lst.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            if (str.Length > length)
            {
                tempLst.Add(str);
            }

            collector++;
            if (collector > num)
            {
                break;
            }
        }

        return tempLst;
    }

    /// <summary>
    /// Groups the same way, but entries may already be comma-joined groups; each entry is compared
    /// by its first word and appended whole, so existing groups merge into larger ones.
    /// </summary>
    List<string> FilteredStrStar(List<string> lst, int length = 1)
    {
        List<string> tempLst = new List<string>();

        int num = lst.Count;
        int collector = 0;

        while (lst.Count > 0)
        {
            string str = string.Empty;
            string fStr = string.Empty;

            str = lst[0];
            if (lst[0].Contains(","))
            {
                fStr = lst[0].Split(',')[0];
            }
            else
            {
                fStr = lst[0];
            }
            lst.RemoveAt(0);

            for (int i = 0; i < lst.Count; )
            {
                string tempStr = string.Empty;
                if (lst[i].Contains(","))
                {
                    tempStr = lst[i].Split(',')[0];
                }
                else
                {
                    tempStr = lst[i];
                }
                if (SameLettersInStr(fStr, tempStr) && fStr.ToLower() != tempStr.ToLower())
                {
                    str += ("," + lst[i]);
                    lst.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            if (str.Length > length)
            {
                tempLst.Add(str);
            }

            collector++;
            if (collector > num)
            {
                break;
            }
        }

        return tempLst;
    }

    string ArrangedStr(string s)
    {
        List<char> chLst = new List<char>();
        for (int i = 0; i < s.Length; i++)
        {
            chLst.Add(s[i]);
        }
        ReArrangeLst(chLst);

        string tempStr = string.Empty;
        for (int i = 0; i < chLst.Count; i++)
        {
            tempStr += chLst[i].ToString();
        }
        return tempStr;
    }

    /// <summary>
    /// True when the sorted letters of src form a contiguous run in the sorted letters of des,
    /// case-sensitively: src 'ac' with des 'cat' is true, since 'act' contains 'ac', but src 'at'
    /// is false.
    /// </summary>
    bool ContainStr(string src, string des)
    {
        if (ArrangedStr(des).Contains(ArrangedStr(src)))
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Each lst0 entry uses its first comma-separated word as the key when the entry is longer than
    /// min_length, and the whole entry otherwise. Every lst1 word that contains the key by
    /// ContainStr is moved into that entry. Earlier entries claim words first, and both lists are
    /// changed in place.
    /// </summary>
    List<string> FilteredStr2(List<string> lst0, List<string> lst1, int min_length)
    {
        for(int j = 0; j < lst0.Count; ++j)
        {
            string tmpStr_0 = string.Empty;
            if(lst0[j].Length > min_length)
            {
                string[] strs = lst0[j].Split(',');
                tmpStr_0 = strs[0];
            }
            else
            {
                tmpStr_0 = lst0[j];
            }

            for (int i = 0; i < lst1.Count; )
            {
                string tmpStr_1 = lst1[i];
                if (ContainStr(tmpStr_0, tmpStr_1))
                {
                    lst0[j] += ("," + tmpStr_1);
                    lst1.RemoveAt(i);
                }
                else
                {
                    ++i;
                }
            }
        }

        return lst0;
    }

    /// <summary>
    /// Sorts uppercase copies before comparing, so 'Tea' and 'eat' both become 'AET' and match;
    /// strings of different lengths fail at once.
    /// </summary>
    bool SameLettersInStr(string fStr, string sStr)
    {
        bool isSameLetters = false;

        if (fStr.Length == sStr.Length)
        {
            isSameLetters = true;

            List<char> fChLst = new List<char>();
            List<char> sChLst = new List<char>();

            string tempFStr = fStr.ToUpper();
            string tempSStr = sStr.ToUpper();

            for (int i = 0; i < tempFStr.Length; i++)
            {
                fChLst.Add(tempFStr[i]);
                sChLst.Add(tempSStr[i]);
            }

            ReArrangeLst(fChLst);
            ReArrangeLst(sChLst);

            for(int i = 0; i < fChLst.Count; i++)
            {
                if(fChLst[i] != sChLst[i])
                {
                    isSameLetters = false;
                    break;
                }
            }
        }
        else
        {
            isSameLetters = false;
        }

        return isSameLetters;
    }

    /// <summary>
    /// Sorts in place, ascending by char code, using selection sort.
    /// </summary>
    void ReArrangeLst(List<char> lst)
    {
        int length = lst.Count;

        for (int i = 0; i < length - 1; i++)
        {
            int min = i;

            for (int j = i + 1; j < length; j++)
            {
                if (lst[min] > lst[j])
                {
                    min = j;
                }
            }

            if (min != i)
            {
                char tempMin = lst[min];
                lst[min] = lst[i];
                lst[i] = tempMin;
            }
        }
    }

    string[] ReadAllLines(TextAsset textFile)
    {
        string[] lines = textFile.text.Split('\n');
        for (int i = 0; i < lines.Length; ++i)
        {
            // Strips carriage returns left by CRLF line endings; a trailing newline still yields a
            // final empty string.
            lines[i] = lines[i].Replace("\n", string.Empty).Replace("\r", string.Empty);
        }
        return lines;
    }
}
