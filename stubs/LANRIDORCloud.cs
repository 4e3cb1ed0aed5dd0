// Stand-in for the cloud sheets SDK: there is no cloud, so books are read from files,
// books/<bookId>/<sheet>.csv under the working folder, the first line naming the fields.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CsvHelper;
using CsvHelper.Configuration;
using UnityEngine;

public static class LANRIDORCloud
{
    static readonly List<Action<string, bool>> listeners = new List<Action<string, bool>>();

    /// <summary>
    /// The sheet's rows, or null when the book has no such sheet.
    /// </summary>
    public static T[] ReadSheet<T>(string bookId, string sheet)
    {
        string path = Path.Combine("books", bookId, sheet + ".csv");
        if (!File.Exists(path)) return null;
        var config = new CsvConfiguration(CultureInfo.InvariantCulture) { MemberTypes = MemberTypes.Fields };
        using (var reader = new StreamReader(path))
        using (var csv = new CsvReader(reader, config))
        {
            return csv.GetRecords<T>().ToArray();
        }
    }

    /// <summary>
    /// Each listener hears, on the next frame, of every book folder there is, with false: the cloud was not reached.
    /// </summary>
    public static void AddOnLoadListener(Action<string, bool> listener)
    {
        listeners.Add(listener);
        UnityHost.NextFrame(() =>
        {
            if (!listeners.Contains(listener) || !Directory.Exists("books")) return;
            foreach (string book in Directory.GetDirectories("books")) listener(Path.GetFileName(book), false);
        });
    }

    public static void RemoveOnLoadListener(Action<string, bool> listener)
    {
        listeners.Remove(listener);
    }
}
