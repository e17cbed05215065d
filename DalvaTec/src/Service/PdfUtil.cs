/*
 * Reads custom entries (XmlData, ImagesXml, Big-fileXml) from a PDF's document information
 * dictionary through iTextSharp, and copies a PDF page by page into a new file. For paths
 * containing "Drawings", the readers open the file again, up to 50 times, until the entry appears.
 * Some of these loops show an information box after the last failed attempt unless
 * Global.GetisBatch() returns true. One GetPdfXml overload also parses sound and motion link
 * markup out of XmlData and appends name pairs to a list the caller supplies.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Windows.Forms;
using System.Collections;

namespace DalvaTec.Service
{
    public class PdfUtil
    {
        /// <summary>
        /// 暫存PDF內聲音與動態之連結--左臨時欄位用
        /// </summary>
        public static ArrayList Linkpdf = new ArrayList();

        /// <summary>
        /// 是否為大型檔案
        /// </summary>
        /// <param name="pdfPath">PDF路徑</param>
        /// <returns></returns>
        public static bool isBigFile(string pdfPath)
        {
            // Returns true only when the info dictionary has a Big-fileXml key; the value itself
            // is not read. A missing or unreadable file makes the PdfReader constructor throw.
            bool result = false;
            PdfReader reader = new PdfReader(pdfPath);
            if (reader.Info.ContainsKey("Big-fileXml")) //聲音圖像動畫
            {
                result = true;
            }
            reader.Close();
            reader = null;

            return result;
        }

        /// <summary>
        /// 檢查PDF是否帶XML詮釋資料
        /// </summary>
        /// <param name="pdfPath">PDF路徑</param>
        /// <returns>布林值</returns>
        public static bool CheckPdfXml(string pdfPath)
        {
            bool result = false;

            // Matches "Drawings" anywhere in the path, directory names included. Such files get up
            // to 50 reads, each with a fresh reader, stopping at the first one that shows XmlData.
            if (pdfPath.IndexOf("Drawings") > -1) //圖式內前20頁Meta有存取XML
            {
                for (int n = 1; n <= 50; n++)
                {
                    PdfReader reader = new PdfReader(new RandomAccessFileOrArray(pdfPath), null);
                    if (reader.Info.ContainsKey("XmlData"))
                    {
                        result = true;
                        break;
                    }
                    reader.Close();
                    reader = null;
                }
            }
            else
            {
                // Any other path gets a single read, and a missing XmlData entry gives false.
                PdfReader reader = new PdfReader(pdfPath);
                if (reader.Info.ContainsKey("XmlData"))
                {
                    result = true;
                }
                reader.Close();
                reader = null;
            }

            return result;
        }

        /// <summary>
        /// 取得PDF內的MetaData XML
        /// </summary>
        /// <param name="pdfPath">PDF路徑</param>
        /// <returns>XML String</returns>
        public static String GetPdfXml(string pdfPath)
        {
            String xmlData = null;

            // Uses the same 50-attempt rule as CheckPdfXml; null is returned when every attempt
            // lacks XmlData.
            if (pdfPath.IndexOf("Drawings") > -1) //圖式內前20頁Meta有存取XML
            {
                for (int n = 1; n <= 50; n++)
                {
                    PdfReader reader = new PdfReader(new RandomAccessFileOrArray(pdfPath), null);
                    if (reader.Info.ContainsKey("XmlData"))
                    {
                        xmlData = reader.Info["XmlData"];
                        reader.Close();
                        reader = null;
                        break;
                    }
                    reader.Close();
                    reader = null;
                    // After the 50th miss, the message box appears only when GetisBatch() is
                    // false; either way xmlData stays null.
                    if (n == 50)
                    {
                        if (!DalvaTec.Validator.Case045.Global.GetisBatch()) MessageBox.Show("請重新執行匯入案件!!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                }
            }
            else
            {
                PdfReader reader = new PdfReader(pdfPath);
                if (reader.Info.ContainsKey("XmlData"))
                {
                    xmlData = reader.Info["XmlData"];
                }
                reader.Close();
                reader = null;
            }

            return xmlData;
        }

        public static String GetPdfImg(string pdfPath)//不同圖式要讀取xml內容
        {
            String xmlData = null;
            if (pdfPath.IndexOf("Drawings") > -1) //圖式內前20頁Meta有存取XML
            {
                for (int n = 1; n <= 50; n++)
                {
                    PdfReader reader = new PdfReader(new RandomAccessFileOrArray(pdfPath), null);
                    if (reader.Info.ContainsKey("ImagesXml"))
                    {
                        xmlData = reader.Info["ImagesXml"];
                        reader.Close();
                        reader = null;
                        break;
                    }
                    else if (!reader.Info.ContainsKey("ImagesXml"))//在篩選摘要圖時，如果第一頁沒有ImagesXml詮釋資料就不在迴圈送出，ImagesXml 宣告 null
                    {
                        return "1";
                    }
                    if (n == 50)
                    {
                        if (!DalvaTec.Validator.Case045.Global.GetisBatch()) MessageBox.Show("請重新執行匯入案件!!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                PdfReader reader = new PdfReader(pdfPath);
                if (reader.Info.ContainsKey("ImagesXml"))
                {
                    xmlData = reader.Info["ImagesXml"];
                }
                reader.Close();
                reader = null;
            }

            return xmlData;
        }

        public static String GetPdfXml(string pdfPath, ArrayList Linkpdf)//聲音圖像動畫必要性的XML裡面與其他PDF有連結
        {
            String xmlData = null;
            PdfReader reader;

            reader = new PdfReader(pdfPath);
            // Paths containing "Contact" return null without reading XmlData.
            if (pdfPath.IndexOf("Contact") == -1)
            {
                if (reader.Info.ContainsKey("XmlData"))
                {
                    xmlData = reader.Info["XmlData"];
                }
                reader.Close();
                reader = null;

                string[] sound = null;
                // XmlData must be present here, since a null xmlData makes Split throw
                // NullReferenceException. Only the text before the first "附送書件" is parsed.
                if (pdfPath.IndexOf("聲音") > -1)
                {
                    sound = xmlData.Split(new string[] { "附送書件" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] soundlinkpdf;
                    string[] title, pdfname, pdfname1, pdfname2;
                    string new_pdfname;
                    // Splitting on "href=" puts each link's target at the start of segment i+1,
                    // while its orgName attribute sits in segment i; hence the loop pairs i with
                    // i+1.
                    soundlinkpdf = sound[0].ToString().Split(new string[] { "href=" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < soundlinkpdf.Length - 1; i++)
                    {
                        // title[1] is the text after the orgName marker; a segment without that
                        // marker throws IndexOutOfRangeException.
                        title = soundlinkpdf[i].ToString().Split(new string[] { "cl-sound-mark orgName=\"" }, StringSplitOptions.RemoveEmptyEntries);
                        string soundtitle = title[1].ToString();
                        string[] soundname = soundlinkpdf[i + 1].ToString().Split(new string[] { "</cl-sound-mark>" }, StringSplitOptions.RemoveEmptyEntries);
                        // Traced with segment i+1 = "a.wav">Voice</cl-sound-mark>. pdfname1[0] is
                        // "a, the target without its extension, and soundname[0] is "a.wav">Voice.
                        // Removing "a leaves .wav">Voice, and splitting that on '>' gives
                        // pdfname[1] = Voice, the link text.
                        pdfname1 = soundlinkpdf[i + 1].ToString().Split(new string[] { ".pdf\"", ".doc\"", ".docx\"", ".mpg\"", ".avi\"", ".wav\"" }, StringSplitOptions.RemoveEmptyEntries);
                        pdfname2 = soundname[0].ToString().Split(new string[] { pdfname1[0].ToString() }, StringSplitOptions.RemoveEmptyEntries);
                        pdfname = pdfname2[0].ToString().Split(new string[] { ">" }, StringSplitOptions.RemoveEmptyEntries);
                        new_pdfname = pdfname1[0].ToString() + ".wav";//暫存新聲音名稱
                        // Adds two entries per link: the link text, then the new name (here Voice
                        // and "a.wav, leading quote included). The list is never cleared, so
                        // repeated calls accumulate entries.
                        Linkpdf.Add(pdfname[1].Trim());
                        Linkpdf.Add( new_pdfname);
                    }
                }

                if (pdfPath.IndexOf("動態") > -1)
                {
                    sound = xmlData.Split(new string[] { "附送書件" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] soundlinkpdf;
                    string[] title, pdfname, pdfname1, pdfname2;
                    string new_pdfname;
                    soundlinkpdf = sound[0].ToString().Split(new string[] { "href=" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < soundlinkpdf.Length - 1; i++)
                    {
                        title = soundlinkpdf[i].ToString().Split(new string[] { "multimedia orgName=\"" }, StringSplitOptions.RemoveEmptyEntries);
                        string soundtitle = title[1].ToString();
                        string[] soundname = soundlinkpdf[i + 1].ToString().Split(new string[] { "</multimedia>" }, StringSplitOptions.RemoveEmptyEntries);
                        pdfname1 = soundlinkpdf[i + 1].ToString().Split(new string[] { ".pdf\"", ".doc\"", ".docx\"", ".mpg\"", ".avi\"", ".wav\"", ".mpeg\"" }, StringSplitOptions.RemoveEmptyEntries);
                        pdfname2 = soundname[0].ToString().Split(new string[] { pdfname1[0].ToString() }, StringSplitOptions.RemoveEmptyEntries);
                        pdfname = pdfname2[0].ToString().Split(new string[] { ">" }, StringSplitOptions.RemoveEmptyEntries);
                        // pdfname[0] holds the matched extension with its closing quote. Only
                        // .avi" keeps .avi; every other extension, .wav and .pdf included, is
                        // given .mpeg.
                        if (pdfname[0].ToString().Equals(".avi\""))
                        {
                            new_pdfname = pdfname1[0].ToString() + ".avi";//暫存新聲音名稱
                        }else
                        {
                            new_pdfname = pdfname1[0].ToString() + ".mpeg";//暫存新聲音名稱
                        }                    
                        Linkpdf.Add(pdfname[1].Trim());
                        Linkpdf.Add(new_pdfname);
                    }
                }
            }
            return xmlData;
        }

        public static String GetPdfBigFileXml(string pdfPath)
        {
            String xmlData = null;

            if (pdfPath.IndexOf("Drawings") > -1) //圖式內前20頁Meta有存取XML
            {
                // Uses the same 50-attempt pattern as GetPdfXml, reading the Big-fileXml key and
                // showing the box after the last miss.
                for (int n = 1; n <= 50; n++)
                {
                    PdfReader reader = new PdfReader(new RandomAccessFileOrArray(pdfPath), null);
                    if (reader.Info.ContainsKey("Big-fileXml"))
                    {
                        xmlData = reader.Info["Big-fileXml"];
                        reader.Close();
                        reader = null;
                        break;
                    }
                    reader.Close();
                    reader = null;
                    if (n == 50)
                    {
                        if (!DalvaTec.Validator.Case045.Global.GetisBatch()) MessageBox.Show("請重新執行匯入案件!!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                PdfReader reader = new PdfReader(pdfPath);
                if (reader.Info.ContainsKey("Big-fileXml"))
                {
                    xmlData = reader.Info["Big-fileXml"];
                }
                reader.Close();
                reader = null;
            }

            return xmlData;
        }

        /// <summary>
        /// 複製檔案並移除MetaData
        /// </summary>
        /// <param name="originPdfPath">原始文件位置</param>
        /// <param name="destPdfPath">目標存放位置</param>
        public static void CopyRemoveMetaData(string originPdfPath, string destPdfPath)
        {
            PdfReader reader = null;
            PdfCopy pdfCp = null;
            Document pdfDoc = null;
            reader = new PdfReader(originPdfPath);
            pdfDoc = new Document();
            // FileMode.Create overwrites any existing destination file; closing pdfDoc below
            // finishes the copy and closes this stream.
            pdfCp = new PdfCopy(pdfDoc, new System.IO.FileStream(destPdfPath, System.IO.FileMode.Create));
            try
            {
                pdfDoc.Open();
                PdfImportedPage impPage;
                // iTextSharp numbers pages from 1. Only the imported pages reach the new document,
                // so the source info dictionary and its custom entries are not carried into the
                // copy.
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    impPage = pdfCp.GetImportedPage(reader, i);
                    pdfCp.AddPage(impPage);
                }
                reader.Close();
                pdfDoc.Close();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
