/*
 * Loads a CSV text asset from Resources in the constructor and flattens every cell, trimmed, into
 * one queue, skipping blank lines, so row boundaries are lost and each read takes the next cell.
 * For example, the text "a, b", a blank line, then "3" yields a, b, 3. ReadInt and ReadUInt
 * convert with 0 as the default; past the end they convert an empty string.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the cells of a CSV text asset left to right and line by line.
/// </summary>
[System.Serializable]
public class Csv
{
    private Queue<string> mCells;

    public Csv(string path)
    {
        mCells = new Queue<string>();
        // Resources paths carry no extension.
        if (path.EndsWith(".csv"))
            path = path.Substring(0, path.Length - 4);
        TextAsset asset = Resources.Load(path) as TextAsset;
        // A missing asset leaves the queue empty, so CanRead is false at once.
        if (!asset)
            return;
        foreach (string line in asset.text.Split('\n'))
        {
            if (line.Trim().Length == 0)
                continue;
            foreach (string cell in line.Split(','))
                mCells.Enqueue(cell.Trim());
        }
    }

    public virtual bool CanRead()
    {
        return mCells.Count > 0;
    }

    public virtual int ReadInt()
    {
        return CGameConvert.StringToInt(ReadCell(), 0);
    }

    public virtual uint ReadUInt()
    {
        return CGameConvert.StringToUInt(ReadCell(), 0);
    }

    public virtual void Close()
    {
        mCells.Clear();
    }

    private string ReadCell()
    {
        return mCells.Count > 0 ? mCells.Dequeue() : string.Empty;
    }
}
