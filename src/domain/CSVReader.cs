/*
 * Reads a Shift_JIS measurer CSV into Measurer objects, and writes measure data or measurer lists
 * back out as Shift_JIS CSV. CSVReader opens the file in its constructor, and ReadMeasurerData
 * reads the whole file in one pass. It matches columns by header text against Measurer.csvHeaders,
 * so the column order in the file does not matter. CSVWriter creates or truncates the target file,
 * writes one header line and then one line per record, and reports progress after each record.
 * Each class owns its streams and releases them in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using ZALNODOR.src.application;

namespace ZALNODOR.src.domain
{

    class CSVReader : IDisposable
    {
        /// <summary>
        /// Opened by the constructor and consumed by ReadMeasurerData, so Dispose should come only
        /// after the read.
        /// </summary>
        private StreamReader _sr = null;

        public CSVReader(string path)
        {
            this._sr = new StreamReader(path, Encoding.GetEncoding("shift_jis"));
        }

        #region CSVによるデータ
        /// <summary>
        /// 測定担当者情報を読み込む
        /// </summary>
        /// <returns></returns>
        public async Task<List<Measurer>> ReadMeasurerData()
        {
            try
            {
                // The buffer is sized in bytes, and Shift_JIS uses one or two bytes per char, so
                // the whole file always fits. Any unused tail stays '\0' and is stripped below.
                // For example, 10 bytes holding two double-byte chars decode to 8 chars, which
                // leaves 2 nulls.
                var buf = new char[_sr.BaseStream.Length];
                await _sr.ReadAsync(buf, 0, (int)_sr.BaseStream.Length);

                var text = new string(buf);
                // CRLF is collapsed first so that a Windows line break gives one split rather than
                // an extra empty line. A lone CR still splits. Blank lines survive as empty
                // entries but fail the id/name check below.
                var lines = text.Replace("\0", "").Replace("\r\n", "\n").Split(new[] { '\n', '\r' });

                // Header cells are compared exactly, so a header with extra spaces or different
                // text leaves that field empty for every row.
                var header = lines[0].Split(',');

                var measurers = new List<Measurer>();

                for (var i = 1; i < lines.Length; i++)
                {
                    var id = "";
                    var name = "";
                    var romaName = "";
                    var car = "";
                    var callerName = "";

                    // The split has no quote handling, so a quoted value that contains a comma
                    // spills into the next column.
                    var fields = lines[i].Split(',');

                    // Fields past the header's last column, such as after a trailing comma, have no name
                    for (var j = 0; j < fields.Length && j < header.Length; j++)
                    {
                        // The checks run for every column, so if a header name appears twice, the
                        // later column's value wins.
                        if (header[j].Equals(Measurer.csvHeaders[0]))
                        {
                            id = fields[j];
                        }
                        else if (header[j].Equals(Measurer.csvHeaders[1]))
                        {
                            name = fields[j];
                        }
                        else if (header[j].Equals(Measurer.csvHeaders[2]))
                        {
                            romaName = fields[j];
                        }
                        else if (header[j].Equals(Measurer.csvHeaders[3]))
                        {
                            car = fields[j];
                        }
                        else if (header[j].Equals(Measurer.csvHeaders[4]))
                        {
                            callerName = fields[j];
                        }
                    }

                    // Rows without both an id and a name are dropped silently, including blank and
                    // trailing lines. The other three fields may stay empty.
                    if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(name))
                    {
                        var measurer = new Measurer(id, name)
                        {
                            RomaName = romaName,
                            CarNumber = car,
                            CallerName = callerName
                        };

                        measurers.Add(measurer);
                    }
                }

                return measurers;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        public void Dispose()
        {
            this._sr.Dispose();
        }
    }

    /// <summary>
    /// Owns both the FileStream and the StreamWriter over it. They are opened together in the
    /// constructor and closed together in Dispose.
    /// </summary>
    class CSVWriter : IDisposable
    {
        private FileStream _fs = null;
        private StreamWriter _sw = null;

        public CSVWriter(string path)
        {
            // FileMode.Create overwrites an existing file, so earlier content is lost as soon as
            // the writer is built.
            this._fs = new FileStream(path, FileMode.Create);
            this._sw = new StreamWriter(this._fs, System.Text.Encoding.GetEncoding("shift_jis"));
            infrastructure.log.NornerenLog.Info($"write csv. encoding->{this._sw.Encoding}");
        }

        public async Task WriteAsync(application.MeasureDataHeader[] headers, entity.MeasureData[] rows, Action<int> onProgress)
        {
            try
            {
                await _sw.WriteLineAsync(string.Join(",", headers.Select(h => h.PrintText())));
                for (var i = 0; i < rows.Length; i++)
                {
                    // Each cell comes from ViewString for the same header that produced the header
                    // line, so the cells line up with the header columns.
                    var line = headers.Select(h => EscapeInvalidChar(rows[i].ViewString(h)));
                    await _sw.WriteLineAsync(string.Join(",", line));
                    // Receives the number of records written so far, from 1 up to rows.Length. The
                    // header line is not counted.
                    onProgress?.Invoke(i + 1);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task WriteAsync(Measurer[] data, Action<int> onProgress)
        {
            try
            {
                // Values are written by position under Measurer.csvHeaders in the order id, name,
                // romaName, car, callerName. ReadMeasurerData maps csvHeaders[0..4] to the same
                // fields, so a written file reads back into the same Measurer fields.
                await _sw.WriteLineAsync(string.Join(",", Measurer.csvHeaders));

                for (var i = 0; i < data.Length; i++)
                {
                    var csvString = string.Join(",", new[] { 
                        EscapeInvalidChar(data[i].Id) , 
                        EscapeInvalidChar(data[i].Name) , 
                        EscapeInvalidChar(data[i].RomaName), 
                        EscapeInvalidChar(data[i].CarNumber),
                        EscapeInvalidChar(data[i].CallerName) });
                    await _sw.WriteLineAsync(csvString);
                    onProgress?.Invoke(i + 1);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// csvにできない文字が含まれていた場合は削除する
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string EscapeInvalidChar(string str)
        {
            // Null and empty values are returned unchanged, and string.Join writes null as an
            // empty cell.
            if (string.IsNullOrEmpty(str))
                return str;

            // Line breaks and commas are removed rather than quoted, so "a,b" is written as "ab".
            // This keeps each record on one line with a fixed column count for the comma-splitting
            // reader.
            return str.Replace("\r\n", "")
                                    .Replace("\n", "")
                                    .Replace("\r", "")
                                    .Replace(",", "");
        }

        public void Dispose()
        {
            // The writer is disposed before the stream so its buffered text is flushed while the
            // FileStream is still open.
            this._sw.Dispose();
            this._fs.Dispose();
        }
    }
}
