// Part of the stand-in for the Visual FoxPro OLE DB provider (VFPOLEDB.1), which exists only on
// Windows. This file reads and writes FoxPro/dBase free tables (DBF files): the header, the
// 32-byte field descriptors and the fixed-width records, with text in GBK (code page 936).
// It also turns the Windows-style paths the program sends into local ones.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace FoxProSql
{
    /// <summary>One field descriptor of a DBF table.</summary>
    public class DbfField
    {
        public string Name;
        public char Type;
        public int Width;
        /// <summary>Position of the field in a record; the deletion flag is byte 0.</summary>
        public int Offset;
    }

    /// <summary>The fields and the live (not deleted) records of a DBF table, all values as text.</summary>
    public class DbfTable
    {
        public List<DbfField> Fields = new List<DbfField>();
        public List<string[]> Rows = new List<string[]>();

        /// <summary>Index of a field, ignoring case; -1 when the table has no such field.</summary>
        public int IndexOf(string name)
        {
            // Free tables keep at most 10 characters of a field name.
            string shortName = name.Length > 10 ? name.Substring(0, 10) : name;
            return Fields.FindIndex(field => field.Name.Equals(shortName, StringComparison.OrdinalIgnoreCase));
        }
    }

    public static class DbfFile
    {
        private const int DescriptorSize = 32;
        private const int BacklinkSize = 263;

        /// <summary>GBK, the code page of the tables. Throws at once when the runtime lacks it.</summary>
        internal static readonly Encoding Gbk = Encoding.GetEncoding(936);

        /// <summary>Turns a Windows-style path (with \ separators) into a local one.</summary>
        internal static string ToLocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        public static bool FolderExists(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(ToLocalPath(path));
        }

        /// <summary>
        /// The file a table name stands for: relative names are taken in the folder, and .DBF is
        /// added when the name has no extension. The file itself is not looked up.
        /// </summary>
        internal static string TablePath(string folder, string name)
        {
            string path = ToLocalPath(name.Trim());
            if (!Path.HasExtension(path))
                path += ".DBF";
            if (!Path.IsPathRooted(path))
                path = Path.Combine(ToLocalPath(folder), path);
            return path;
        }

        /// <summary>Finds the file of an existing table, comparing the file name without case.</summary>
        internal static string FindTable(string folder, string name)
        {
            string path = TablePath(folder, name);
            string dir = Path.GetDirectoryName(path);
            string found = !Directory.Exists(dir) ? null : Array.Find(Directory.GetFiles(dir),
                file => Path.GetFileName(file).Equals(Path.GetFileName(path), StringComparison.OrdinalIgnoreCase));
            if (found == null)
                throw new FileNotFoundException("File '" + name + "' does not exist.", path);
            return found;
        }

        /// <summary>Reads the fields and the records that are not marked deleted.</summary>
        public static DbfTable Read(string file)
        {
            byte[] data = File.ReadAllBytes(ToLocalPath(file));
            if (data.Length < DescriptorSize)
                throw new InvalidDataException("Not a table: " + file);

            DbfTable table = new DbfTable();
            table.Fields = ParseFields(data);
            int count = BitConverter.ToInt32(data, 4);
            int headerLength = BitConverter.ToUInt16(data, 8);
            int recordLength = BitConverter.ToUInt16(data, 10);

            for (int i = 0; i < count; i++)
            {
                int start = headerLength + i * recordLength;
                if (start + recordLength > data.Length)
                    break;
                if (data[start] == (byte)'*')
                    continue;

                string[] row = new string[table.Fields.Count];
                for (int f = 0; f < row.Length; f++)
                {
                    DbfField field = table.Fields[f];
                    string text = Gbk.GetString(data, start + field.Offset, field.Width).TrimEnd(' ', '\0');
                    if (field.Type == 'N' || field.Type == 'F')
                        text = text.TrimStart(' ');
                    row[f] = text;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>Creates an empty Visual FoxPro free table (GBK) with character fields of the given widths.</summary>
        public static void Create(string file, IList<KeyValuePair<string, int>> fields)
        {
            int headerLength = DescriptorSize + fields.Count * DescriptorSize + 1 + BacklinkSize;
            int recordLength = 1;
            foreach (KeyValuePair<string, int> field in fields)
                recordLength += field.Value;

            byte[] header = new byte[headerLength + 1];
            header[0] = 0x30;
            WriteDate(header);
            BitConverter.GetBytes((ushort)headerLength).CopyTo(header, 8);
            BitConverter.GetBytes((ushort)recordLength).CopyTo(header, 10);
            header[29] = 0x7A;

            int pos = DescriptorSize;
            int offset = 1;
            foreach (KeyValuePair<string, int> field in fields)
            {
                if (field.Value < 1 || field.Value > 254)
                    throw new ArgumentException("Invalid field width: " + field.Key);
                string name = field.Key.ToUpperInvariant();
                byte[] nameBytes = Encoding.ASCII.GetBytes(name.Length > 10 ? name.Substring(0, 10) : name);
                Array.Copy(nameBytes, 0, header, pos, nameBytes.Length);
                header[pos + 11] = (byte)'C';
                BitConverter.GetBytes(offset).CopyTo(header, pos + 12);
                header[pos + 16] = (byte)field.Value;
                offset += field.Value;
                pos += DescriptorSize;
            }
            header[pos] = 0x0D;
            header[headerLength] = 0x1A;
            File.WriteAllBytes(ToLocalPath(file), header);
        }

        /// <summary>
        /// Appends records; each row gives the values of the fields in order (missing ones are
        /// blank). Values are cut to the field width in GBK bytes and padded with spaces.
        /// </summary>
        public static void Append(string file, IList<string[]> rows)
        {
            using (FileStream stream = new FileStream(ToLocalPath(file), FileMode.Open, FileAccess.ReadWrite))
            {
                byte[] header = new byte[DescriptorSize];
                stream.Read(header, 0, DescriptorSize);
                int count = BitConverter.ToInt32(header, 4);
                int headerLength = BitConverter.ToUInt16(header, 8);
                int recordLength = BitConverter.ToUInt16(header, 10);
                Array.Resize(ref header, headerLength);
                stream.Read(header, DescriptorSize, headerLength - DescriptorSize);
                List<DbfField> fields = ParseFields(header);

                stream.Position = headerLength + (long)count * recordLength;
                foreach (string[] row in rows)
                {
                    byte[] record = Enumerable.Repeat((byte)' ', recordLength).ToArray();
                    for (int f = 0; f < fields.Count && f < row.Length; f++)
                    {
                        byte[] value = Fit(row[f] ?? "", fields[f].Width);
                        Array.Copy(value, 0, record, fields[f].Offset, value.Length);
                    }
                    stream.Write(record, 0, record.Length);
                }
                stream.WriteByte(0x1A);
                stream.SetLength(stream.Position);

                WriteDate(header);
                BitConverter.GetBytes(count + rows.Count).CopyTo(header, 4);
                stream.Position = 0;
                stream.Write(header, 0, 8);
            }
        }

        /// <summary>The GBK bytes of a value, cut to at most width bytes without splitting a character.</summary>
        private static byte[] Fit(string value, int width)
        {
            string cut = value;
            while (Gbk.GetByteCount(cut) > width)
                cut = cut.Substring(0, cut.Length - 1);
            return Gbk.GetBytes(cut);
        }

        private static List<DbfField> ParseFields(byte[] header)
        {
            List<DbfField> fields = new List<DbfField>();
            int headerLength = BitConverter.ToUInt16(header, 8);
            int offset = 1;
            for (int pos = DescriptorSize; pos + DescriptorSize <= Math.Min(headerLength, header.Length) && header[pos] != 0x0D; pos += DescriptorSize)
            {
                DbfField field = new DbfField();
                field.Name = Encoding.ASCII.GetString(header, pos, 11).Split('\0')[0].Trim();
                field.Type = char.ToUpperInvariant((char)header[pos + 11]);
                field.Width = header[pos + 16];
                field.Offset = offset;
                offset += field.Width;
                fields.Add(field);
            }
            return fields;
        }

        private static void WriteDate(byte[] header)
        {
            DateTime today = DateTime.Today;
            header[1] = (byte)(today.Year - 1900);
            header[2] = (byte)today.Month;
            header[3] = (byte)today.Day;
        }
    }
}
