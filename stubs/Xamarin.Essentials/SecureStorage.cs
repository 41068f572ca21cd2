// Stand-in for Xamarin.Essentials.SecureStorage: key/value pairs kept in a file in the phone's data
// folder (PhoneDevice.Phone.DataFolder), so they outlive a restart of the app. Every call finishes
// before it returns, so the app's synchronous .Result waits cannot block.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using PhoneDevice;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The device's secure storage of strings by key.
    /// </summary>
    public static class SecureStorage
    {
        static readonly object gate = new object();

        /// <summary>
        /// The value kept under key, or null when there is none.
        /// </summary>
        public static Task<string> GetAsync(string key)
        {
            lock (gate)
            {
                string value;
                Read().TryGetValue(key, out value);
                return Task.FromResult(value);
            }
        }

        /// <summary>
        /// Keeps value under key; a null value removes the key.
        /// </summary>
        public static Task SetAsync(string key, string value)
        {
            lock (gate)
            {
                Dictionary<string, string> values = Read();
                if (value == null)
                {
                    values.Remove(key);
                }
                else
                {
                    values[key] = value;
                }
                Write(values);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Removes key; false when it was not there.
        /// </summary>
        public static bool Remove(string key)
        {
            lock (gate)
            {
                Dictionary<string, string> values = Read();
                if (!values.Remove(key))
                {
                    return false;
                }
                Write(values);
                return true;
            }
        }

        static string FilePath
        {
            get { return Path.Combine(Phone.DataFolder, "secure-storage.txt"); }
        }

        // One pair a line: the key and the value, each Base64 of its UTF-8 bytes, with a space between.
        static Dictionary<string, string> Read()
        {
            var values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] parts = line.Split(' ');
                    if (parts.Length == 2)
                    {
                        values[Decode(parts[0])] = Decode(parts[1]);
                    }
                }
            }
            return values;
        }

        static void Write(Dictionary<string, string> values)
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(Encode(pair.Key) + " " + Encode(pair.Value));
            }
            Directory.CreateDirectory(Phone.DataFolder);
            File.WriteAllLines(FilePath, lines);
        }

        static string Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        static string Decode(string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }
    }
}
