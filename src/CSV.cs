/*
 * Parses comma-separated text whose first line is a header row into one dictionary per row, keyed
 * by header name. Rows are kept in file order in dataArray and by their first field in datas.
 * Lookups by id, row index or column values read these two collections. RefreshContent clears and
 * refills the same collection objects, so references taken from Datas or DataArray see the new
 * content.
 */
using System;
using System.Collections.Generic;

public class CSV
{
    private string content;
    private Dictionary<string, Dictionary<string, string>> datas;
    private System.Collections.ArrayList dataArray;
    private string[] headers;

    public CSV(string data)
    {
        RefreshContent(data);
    }

    public void RefreshContent(string data)
    {
        content = data;
        // Both Unix and Windows line ends separate rows; fields are split on every comma, so a
        // comma can never sit inside a field.
        var all = data.Split(new string[] { "\n", "\r\n" }, StringSplitOptions.None);
        headers = all[0].Split(',');

        if (datas == null)
        {
            datas = new Dictionary<string, Dictionary<string, string>>();
        }
        else
        {
            datas.Clear();
        }

        if (dataArray == null)
        {
            dataArray = new System.Collections.ArrayList();
        }
        else
        {
            dataArray.Clear();
        }

        // For example "id,name\n1,Sword\n" gives headers [id, name] and datas["1"] = {id: 1, name:
        // Sword}; the empty piece after the last newline is skipped.
        for (int i = 1, imax = all.Length; i < imax; i++)
        {
            if (string.IsNullOrEmpty(all[i]))
            {
                continue;
            }
            var line = all[i].Split(',');
            Dictionary<string, string> kv = new Dictionary<string, string>();
            // Each row needs at least as many fields as headers, or line[j] throws; extra fields
            // are dropped.
            for (int j = 0, jmax = headers.Length; j < jmax; j++)
            {
                var key = headers[j];
                var value = line[j];
                kv[key] = value;
            }
            // A repeated id replaces the earlier row in datas, but both rows stay in dataArray.
            datas[line[0]] = kv;
            dataArray.Add(kv);
        }
    }

    public string GetValueByIdAndName(string id, string name)
    {
        var data = GetDataById(id);
        if (data != null)
        {
            // An unknown id gives an empty string, but an unknown column name throws
            // KeyNotFoundException.
            return data[name];
        }
        return string.Empty;
    }

    public Dictionary<string, string> GetDataById(string id)
    {
        return datas.ContainsKey(id) ? datas[id] : null;
    }

    public string GetValueByIdAndName(int id, string name)
    {
        return GetValueByIdAndName(id.ToString(), name);
    }

    public Dictionary<string, string> GetDataById(int id)
    {
        return GetDataById(id.ToString());
    }

    /// <summary>
    /// The index counts non-blank data rows in file order, from 0.
    /// </summary>
    public Dictionary<string, string> GetDataByLine(int index)
    {
        return (Dictionary<string, string>)dataArray[index];
    }

    public Dictionary<string, string> GetDataByNameAndValue(string name, string value)
    {
        return GetDataByNameAndValue(new string[] { name }, new string[] { value });
    }

    /// <summary>
    /// A row matches only when every name equals its paired value; an empty names array matches
    /// nothing, and a name that isn't a header throws.
    /// </summary>
    public Dictionary<string, string> GetDataByNameAndValue(string[] names, string[] values)
    {
        foreach (Dictionary<string, string> line in dataArray)
        {
            int len = names.Length;
            bool canUse = false;
            for (int k = 0; k < len; k++)
            {
                string name = names[k];
                string value = values[k];

                if (line[name] != value)
                {
                    canUse = false;
                    break;
                }
                canUse = true;
            }
            if (canUse)
            {
                return line;
            }
        }
        return null;
    }

    public System.Collections.ArrayList DataArray
    {
        get
        {
            return this.dataArray;
        }
    }

    public Dictionary<string, Dictionary<string, string>> Datas
    {
        get
        {
            return this.datas;
        }
    }

    public int Count
    {
        get
        {
            return this.DataArray.Count;
        }
    }

    public string[] Headers
    {
        get
        {
            return this.headers;
        }
    }

    public string Content
    {
        get
        {
            return this.content;
        }
    }
}
