/*
 * Builds one data segment and passes it through binary, XML and file serialization in turn, prints
 * the fields that come back, and then shows a themed window. The shared static performance counter
 * is started before the first step and stopped before any output, so the reported time covers only
 * the serialization chain. Application.Run blocks until the form is closed.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Rung.Common;
using Rung.Data;
using Rung.Data.Serialization;
using Rung.Net;
using Rung.WinFormControls.WinFormEx;
using Rung.WinFormControls.WinFormEx.Designer;

namespace Rung.Example
{
    /// <summary>
    /// A form in the light blue Office 2003 theme.
    /// </summary>
    [FormTheme(FormTheme.Office2003LightBlue)]
    public class ExampleForm : ThemedForm
    {
    }

    public static class Program
    {
        /// <summary>
        /// Sends a data segment through each serializer and back, then opens a themed form.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            PerformanceCounter.Start();

            DataSegment segment = new DataSegment();
            segment.Id = Guid.NewGuid();
            segment.Index = 1;
            segment.Type = DataSegmentType.NetEnd;
            // Without a command-line argument the payload is the UTF-8 bytes of the fixed
            // greeting, and only the first argument is ever used.
            segment.Data = Encoding.UTF8.GetBytes(args.Length > 0 ? args[0] : "Hello, Rung!");

            // Each stage reads the previous stage's result, so the printed values have survived
            // all three formats, not just one.
            DataSegment fromBinary = BinarySerializer.Deserialize<DataSegment>(BinarySerializer.Serialize(segment));
            string xml = XmlSerializer.Serialize(fromBinary);
            DataSegment fromXml = XmlSerializer.Deserialize<DataSegment>(xml);
            string fileName = Path.Combine(Path.GetTempPath(), "Rung.Example", "segment.bin");
            SerializeHelper.Serialize(fromXml, fileName);
            DataSegment back = SerializeHelper.DeSerialize<DataSegment>(fileName);

            PerformanceCounter.Stop();
            Console.WriteLine("Id: {0}", back.Id);
            Console.WriteLine("Index: {0}", back.Index);
            Console.WriteLine("Type: {0}", back.Type);
            Console.WriteLine("Text: {0}", Encoding.UTF8.GetString(back.Data));
            Console.WriteLine("XML:");
            Console.WriteLine(xml);
            Console.WriteLine("Time: {0}", PerformanceCounter.ElapsedChineseTime);

            Application.Run(new ExampleForm { Text = "Rung example" });
        }
    }
}
