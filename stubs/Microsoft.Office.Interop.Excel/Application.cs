// Stand-in for Microsoft Excel's interop assembly (Microsoft.Office.Interop.Excel). Excel is a
// host program that can't run here, so this small library gives ExcelReaderInterop the members it
// calls and reads the workbook through NPOI instead. Written from its callers; no Excel is started.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Base of the objects that callers release with Marshal.ReleaseComObject (Application and
    /// Workbook). Deriving from a ComImport class makes them runtime-callable wrappers, as Excel's
    /// objects are; the wrapped object is a plain managed object handed over through its IUnknown,
    /// so no COM server is asked for.
    /// </summary>
    [ComImport, Guid("576cb95b-7952-4530-8fa4-baae3a7e6c16")]
    public class ComObjectBase
    {
    }

    /// <summary>
    /// The one caller of ComObjectBase's constructor. Mono reports once, on standard error, that
    /// it finds no internal call for that constructor; it then goes on as usual.
    /// </summary>
    public abstract class ComObject : ComObjectBase
    {
    }

    internal static class ComObjectFactory
    {
        /// <summary>
        /// Object creation callback of the ComObject subclasses: supplies the inner object.
        /// </summary>
        internal static IntPtr CreateInner(IntPtr outer)
        {
            return Marshal.GetIUnknownForObject(new object());
        }
    }

    /// <summary>
    /// The Excel application: holds the workbooks opened through it until Quit.
    /// </summary>
    public class Application : ComObject
    {
        static Application()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ComObjectFactory.CreateInner);
        }

        private readonly Workbooks _workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return _workbooks; }
        }

        /// <summary>
        /// Closes every workbook still open, without saving.
        /// </summary>
        public void Quit()
        {
            _workbooks.CloseAll();
        }
    }

    /// <summary>
    /// The open workbooks of an Application.
    /// </summary>
    public class Workbooks
    {
        private readonly List<Workbook> _open = new List<Workbook>();

        /// <summary>
        /// Opens an .xls or .xlsx file read-only; the format is taken from the content. A missing
        /// or unreadable file throws.
        /// </summary>
        public Workbook Open(string Filename)
        {
            NPOI.SS.UserModel.IWorkbook book;
            using (var stream = new System.IO.FileStream(Filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                book = NPOI.SS.UserModel.WorkbookFactory.Create(stream);
            }

            var workbook = new Workbook(book, this);
            _open.Add(workbook);
            return workbook;
        }

        internal void Remove(Workbook workbook)
        {
            _open.Remove(workbook);
        }

        internal void CloseAll()
        {
            foreach (Workbook workbook in _open.ToArray())
            {
                workbook.Close(false);
            }
        }
    }

    /// <summary>
    /// Kinds of value that Range.get_Value returns; callers ask for the default one only.
    /// </summary>
    public enum XlRangeValueDataType
    {
        xlRangeValueDefault = 10
    }
}
