/*
 * Loads a firmware image from a Bin or Intel HEX file into one fixed buffer, shows its size,
 * checksum, start address and a hex dump, and then uploads it to a device over UartProtocolHelper.
 * Loading runs on its own thread and fills mBinFileData and mHexorBinFileInformation. The upgrade
 * thread later reads both to query the bootloader, erase, write 48-byte blocks, verify a checksum
 * and jump to the application. mIsUpgrading and mIsClosing are guarded by mLockObject, and the
 * worker polls them to stop. Worker threads reach controls only through Invoke helpers, which
 * return early once the form is closing. The chosen module model sets mReaderType to 171 or 236,
 * which selects how the port is opened and which write and verify calls are used.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using NorroTor.Properties;
using System.Management;


namespace NorroTor
{
    public partial class Form1 : TX.Framework.WindowUI.Forms.BaseForm
    {
        //Bin文件类型
        //0x00: Bin文件
        //0x01: Hex文件

        //Bin文件的最大大小
        //Bin文件最大大小不得超过2032KB

        static uint MAX_BIN_FILE_SIZE = 2080768;
        /// <summary>
        /// Set only after a file parses without error; mBtnStartICP_Click refuses to start while it
        /// is false.
        /// </summary>
        private bool mIsOpenFile;
        /// <summary>
        /// One array of MAX_BIN_FILE_SIZE bytes, allocated once and reused for every file. Both the
        /// Bin reader and the Hex parser write into it, and the upgrade thread reads from it.
        /// </summary>
        private byte[] mBinFileData;
        /// <summary>
        /// Facts about the file last loaded. Its cFileBuffer points at mBinFileData, so it holds no
        /// separate copy of the data.
        /// </summary>
        private HexorBinFileInformationBean mHexorBinFileInformation = new HexorBinFileInformationBean();
        /// <summary>
        /// Set under mLockObject when the form starts closing; every Invoke helper checks it first
        /// and returns without touching controls.
        /// </summary>
        private bool mIsClosing = false;
        /// <summary>
        /// Guards mIsUpgrading and mIsClosing, which the UI thread and the upgrade thread both read
        /// and write.
        /// </summary>
        private object mLockObject = new object();
        /// <summary>
        /// Either 171 or 236, set by mComModuleList_SelectedIndexChanged; it picks the port
        /// handling and the write and verify calls.
        /// </summary>
        private int mReaderType;
        /// <summary>
        /// Static, so every Form1 instance shares this one flag. The click handler sets it to start
        /// or stop, and the worker clears it through ProcessStopICP.
        /// </summary>
        private static bool mIsUpgrading = false;

        /// <summary>
        /// Builds the controls and allocates the data buffer of 2032 × 1024 = 2,080,768 bytes
        /// before any file can be opened.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            mIsOpenFile = false;
            //分配内存
            mBinFileData = new byte[MAX_BIN_FILE_SIZE];
        }

        /// <summary>
        /// 窗体载入事件
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Runs once when the form is shown. It configures the close prompt, hides both
            // progress displays and fills the module list.
            base.SetCloseNoticeBeforeClose("确认要关闭程序吗？", this);
            this.mLabPercent.Visible = false;
            this.mProgressBar.Visible = false;
            // Disabled here, but selecting index 0 below raises SelectedIndexChanged for "M159",
            // which is in the 171 group and turns both port controls back on.
            mBtnScanSerialPort.Enabled = false;
            mComDeviceList.Enabled = false;
            mComModuleList.Items.AddRange(new Object[] {
            "M159",
            "M161",
            "M171",
             "M173",
            "M184",
             "M186",
             "M196",
             "M198",
             "M219",
             "M220",
             "M222",
             "M225",
             "M226",
             "M228",
             "M234",
            "M236"});
            // This also sets mReaderType, so it is never left at its default of 0 when an upgrade
            // starts.
            mComModuleList.SelectedIndex = 0;
            this.Text = Resources.mSoftName + " " + Resources.mVersion;

            // The spinning indicator has AutoStart set in the designer. It is hidden only after
            // this wait returns.
            base.Waiting(delegate() { Thread.Sleep(789); });
            mRProgressBar.Hide();
        }

        #region "BIN文件打开"
        /// <summary>
        /// 打开BIN文件线程.
        /// </summary>
        private void OpenBinorHexFile(object filePath)
        {
            // A load that fails may already have changed the shared buffer and the file facts.
            mIsOpenFile = false;
            // The path and name are stored before parsing, so they change even when the parse
            // fails. mIsOpenFile stays false in that case.
            mHexorBinFileInformation.filePath = Path.GetFullPath((string)filePath);
            mHexorBinFileInformation.fileName = Path.GetFileNameWithoutExtension((string)filePath);

            // The extension is taken without its dot. Only lowercase "hex" selects the Hex parser;
            // any other extension, including "HEX", or none, is read as raw binary.
            string extension = Path.GetExtension((string)filePath).TrimStart('.');

            //解析bin hex
            if (extension.Equals("hex"))
            {
                // The Hex parser fills the buffer and sets size and start address, but not the
                // checksum. The checksum is summed here over the parsed bytes, starting from
                // offset 0.
                if (!ParseHexFiletoBin((string)filePath))
                {
                    MessageBox.Show("解析Hex文件错误 ！");
                    return;
                }
                //计算校验值
                mHexorBinFileInformation.uCodeFileCheckSum =
                    CheckSum(mHexorBinFileInformation.cFileBuffer, 0, mHexorBinFileInformation.uCodeFileSize);
            }
            else
            {
                // The Bin reader sets type, start address 0, size and checksum itself.
                if (GetBinFileAttribute((string)filePath) == false)
                {
                    MessageBox.Show("读取Bin文件错误 ！");
                    return;
                }
            }
            // ShowBinInformation clears mRichTextBin, so it must run before ShowBinFileMsg appends
            // the new dump.
            mIsOpenFile = true;
            ShowBinInformation();
            ShowBinFileMsg(mHexorBinFileInformation);
        }

        /// <summary>
        /// HexorBinFileInformation 类
        /// <summary>
        private class HexorBinFileInformationBean
        {
            public uint uCodeFileType;//文件类型，Bin文件0x00，Hex文件0x01；
            public uint uCodeFileStartAddr;//起始地址；
            public uint uCodeFileSize;//文件大小；
            public uint uCodeFileCheckSum;//文件CheckSum；
            /// <summary>
            /// Offset 0 of this buffer holds the byte at uCodeFileStartAddr.
            /// </summary>
            public byte[] cFileBuffer;//文件数据；
            public string filePath;//File path;
            public string fileName;//File name；
        }

        /// <summary>
        /// ShowBinFileMsg
        /// 显示Bin文件内容
        /// </summary>
        /// <param name="hexorBinFileInformation"></param>
        private void ShowBinFileMsg(HexorBinFileInformationBean hexorBinFileInformation)
        {
            // Writes a hex dump with 16 bytes per line: an 8-digit address, the bytes as "XX " and
            // then an ASCII column. It runs on the loader thread and reaches the text box only
            // through AppendTextBin. With a size of 0 the loop never runs and nothing is written.
            uint i = 0, j = 0, k = 0;
            byte[] tempStr = new byte[2];
            string tempAppend = "";
            string lineData = "";
            string dataBuf = "";
            string asciiBuf = "";
            string firstLine = "";
            string lastLine = "";

            j = hexorBinFileInformation.uCodeFileStartAddr;
            // The first line is labelled with the file's start address, for example 0x08000000
            // gives "08000000 :   ".
            firstLine = string.Format("{0:X}", j).PadLeft(8, '0') + " :   ";
            lastLine = " ;   ";
            //显示文件内容
            for (k = 0; k < hexorBinFileInformation.uCodeFileSize; k++)
            {
                lineData = string.Format("{0:X}", hexorBinFileInformation.cFileBuffer[k]).PadLeft(2, '0') + " ";

                // Control bytes (0x00 to 0x1F) and bytes 0x7F to 0xFF show as "." in the ASCII
                // column; every other byte shows as its ASCII character.
                if (hexorBinFileInformation.cFileBuffer[k] >= 0x7F || hexorBinFileInformation.cFileBuffer[k] <= 0x1F)
                {
                    asciiBuf = ".";
                }
                else
                {
                    tempStr[0] = hexorBinFileInformation.cFileBuffer[k];
                    tempStr[1] = 0;
                    asciiBuf = Encoding.ASCII.GetString(tempStr, 0, 1);
                }
                dataBuf += lineData;
                lastLine += asciiBuf;

                // A line is closed either after every 16th byte or at the last byte of the file.
                if (((k + 1) % 16) == 0 || k == (hexorBinFileInformation.uCodeFileSize - 1))
                {
                    if (((k + 1) % 16) == 0)
                    {
                        tempAppend = tempAppend + firstLine + dataBuf + lastLine + "\r\n";
                        i = i + 1;
                    }
                    else
                    {
                        // A short last line is padded so its ASCII column lines up. For a size of
                        // 20 the last line holds 4 bytes, so 16 - 20 % 16 = 12 missing bytes
                        // become 36 spaces.
                        tempAppend = tempAppend + firstLine + dataBuf + CreateBlank(16 - (int)(hexorBinFileInformation.uCodeFileSize % 16)) + lastLine + "\r\n";
                        i = i + 1;
                    }
                    dataBuf = "";
                    // The next label is start + k + 1. With start 0 and k = 15 the next line is
                    // labelled "00000010".
                    firstLine = string.Format("{0:X}", j + k + 1).PadLeft(8, '0') + " :   ";
                    lastLine = " ;   ";
                }
                // This runs for every byte but has text only at a line end. Each call still goes
                // through AppendTextBin on the UI thread.
                AppendTextBin(tempAppend);
                tempAppend = "";
            }
        }

        /// <summary>
        /// Create num blanks
        /// 创建num个空白
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private string CreateBlank(int num)
        {
            // Three spaces per byte, which is the width of each "XX " entry in a dump line.
            string blanks = "";
            for (int i = 0; i < num; i++)
            {
                blanks = blanks + "   ";
            }

            return blanks;
        }


        /// <summary>
        /// Append bintext to rich text
        /// </summary>
        /// <param name="appendString"></param>
        private void AppendTextBin(string appendString)
        {
            // Called from the loader thread, so it re-enters itself on the UI thread through
            // Invoke. Unlike the upgrade helpers, it does not check mIsClosing.
            if (InvokeRequired)
            {
                DelegateAppendTextBin e = new DelegateAppendTextBin(AppendTextBin);
                Invoke(e, new object[] { appendString });
            }
            else
            {
                this.mRichTextBin.AppendText(appendString);
            }
        }

        private delegate void DelegateAppendTextBin(string appendString);

        /// <summary>
        /// 获取BIN文件属性
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool GetBinFileAttribute(string filePath)
        {
            // Clears size and checksum before anything can fail, so a rejected file leaves both at
            // 0. Errors from FileInfo are reported here; an IOException during the read returns
            // false without a message.
            uint iBytesCount = 0;
            FileStream fs = null;

            //清除文件信息
            mHexorBinFileInformation.uCodeFileCheckSum = 0;
            mHexorBinFileInformation.uCodeFileSize = 0;

            //得到BIN文件信息
            FileInfo file = null;
            try
            {
                file = new FileInfo(filePath);
            }
            catch (Exception)
            {
                MessageBox.Show("读取文件流失败 ！");
                return false;
            }
            // A file of exactly 2,080,768 bytes is accepted; a file one byte larger is refused
            // before any data is read.
            long iFileLen = file.Length;
            //如果文件太大，返回false
            if (iFileLen > MAX_BIN_FILE_SIZE)
            {
                MessageBox.Show("文件太大 ！");
                return false;
            }


            mHexorBinFileInformation.uCodeFileType = 0;
            mHexorBinFileInformation.uCodeFileStartAddr = 0;
            mHexorBinFileInformation.uCodeFileSize = (uint)iFileLen;
            // Type 0 and start address 0 mean the raw file maps to the buffer from offset 0.
            mHexorBinFileInformation.cFileBuffer = mBinFileData;

            //读取
            try
            {
                fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // Reads at most one buffer-full in a single call. A count of 0, as for an empty
                // file, is accepted; any other count that differs from the file length is
                // rejected.
                iBytesCount = (uint)fs.Read(mBinFileData, 0, (int)MAX_BIN_FILE_SIZE);
                if (iBytesCount != 0 && iBytesCount != iFileLen)
                {
                    fs.Close();
                    MessageBox.Show("读取文件失败 !");
                    return false;
                }
            }
            catch (IOException)
            {
                // fs is null when the file could not be opened.
                if (fs != null)
                {
                    fs.Close();
                }
                return false;
            }

            //计算CheckSum
            mHexorBinFileInformation.uCodeFileCheckSum = CheckSum(mBinFileData, 0, iBytesCount);
            // The checksum is the plain byte sum over the bytes read. Note that fs.Close runs only
            // after it has been computed.
            fs.Close();
            return true;
        }

        /// <summary>
        ///  解析HEX文件，把数据保存BIN文件中
        /// 
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool ParseHexFiletoBin(string filePath)
        {
            // Makes two passes over an Intel HEX file. The first pass finds the lowest and highest
            // data address to fix the start and size. The second pass rewinds, writes each data
            // byte at its address minus the start, and checks each record's checksum. Both passes
            // stop at a blank-free line that does not begin with ':' or at end of file, and fail
            // if no end record (type 01) was seen.
            string tempBuf = "";
            bool readEndLine = false;
            bool firstReadLine = true;
            int addrMode = 0;
            uint tempLen = 0;
            uint codeAddr = 0;
            uint codeType = 0;
            uint baseAddr = 0;
            uint startAddr = 0;
            uint endAddr = 0;
            uint endLen = 0;
            char[] ptChar = null;

            //打开文件
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, Encoding.Default);

            //获取基地址，起始地址，数据大小
            while (!readEndLine)
            {
                // Record types other than 00, 01, 02 and 04 are read but ignored.
                tempBuf = sr.ReadLine();
                if (tempBuf == null)
                {
                    break;
                }
                ptChar = tempBuf.ToCharArray();
                if (ptChar[0] != ':')
                {
                    break;
                }
                // Record layout is ":LLAAAATT" followed by data: length at char 1, 16-bit address
                // at char 3, type at char 7, data from char 9.
                tempLen = HexStringtoDec(ptChar, 1, 2);
                codeAddr = HexStringtoDec(ptChar, 3, 4);
                codeType = HexStringtoDec(ptChar, 7, 2);

                switch (codeType)
                {
                    //数据段
                    case 0x00:
                        // Type 02 sets a segment base, which is shifted left by 4; type 04 sets a
                        // linear base, shifted left by 16. For example, base 0x1000 with offset
                        // 0x0010 gives 0x10010 in mode 02, and base 0x0800 with offset 0x0010
                        // gives 0x08000010 in mode 04.
                        if (addrMode == 0x02)
                        {
                            codeAddr = (baseAddr << 4) + codeAddr;
                        }
                        if (addrMode == 0x04)
                        {
                            codeAddr = (baseAddr << 16) + codeAddr;
                        }
                        // The first data record sets both ends. After that, the lowest address
                        // becomes startAddr and the highest record address keeps its length in
                        // endLen.
                        if (firstReadLine)
                        {
                            firstReadLine = false;
                            startAddr = codeAddr;
                            endAddr = codeAddr;
                            endLen = tempLen;
                        }
                        if (codeAddr < startAddr)
                        {
                            startAddr = codeAddr;
                        }
                        if (codeAddr > endAddr)
                        {
                            endAddr = codeAddr;
                            endLen = tempLen;
                        }
                        break;

                    //结束段
                    case 0x01:
                        // Seeing the end record stops the loop, so any lines after it are never
                        // read.
                        readEndLine = true;
                        break;

                    //段基址
                    case 0x02:
                        addrMode = 0x02;
                        // The 4 hex characters of the data field, at char 9, give the 16-bit base
                        // for this and the following records.
                        baseAddr = HexStringtoDec(ptChar, 9, 4);
                        break;

                    case 0x04:
                        addrMode = 0x04;
                        baseAddr = HexStringtoDec(ptChar, 9, 4);
                        break;
                }
            }

            //没有读到结束段
            if (!readEndLine)
            {
                // Without an end record the file is rejected before the shared buffer or the file
                // facts are touched.
                sr.Close();
                return false;
            }
            //得到Hex文件基本信息
            mHexorBinFileInformation.uCodeFileType = 0x01;
            mHexorBinFileInformation.uCodeFileStartAddr = startAddr;
            // The size runs from the lowest address to the end of the highest record. For example,
            // records at 0x0000 and 0x0010 of 16 bytes and one at 0x0020 of 8 bytes give 0x20 - 0
            // + 8 = 40 bytes.
            mHexorBinFileInformation.uCodeFileSize = endAddr - startAddr + endLen;
            mHexorBinFileInformation.cFileBuffer = mBinFileData;
            // Gaps between records read as 0, not as the bytes of an earlier file.
            Array.Clear(mBinFileData, 0, mBinFileData.Length);

            //创建Bin文件，保存数据
            byte checkSum = 0x00;
            byte recordCheckSum = 0x00;

            readEndLine = false;
            addrMode = 0;
            baseAddr = 0;

            // Seeking the stream alone is not enough. DiscardBufferedData drops the reader's own
            // buffered text so reading starts again from the first line.
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            sr.DiscardBufferedData();
            while (!readEndLine)
            {
                tempBuf = sr.ReadLine();
                if (tempBuf == null)
                {
                    break;
                }
                ptChar = tempBuf.ToCharArray();
                if (ptChar[0] != ':')
                {
                    break;
                }
                tempLen = HexStringtoDec(ptChar, 1, 2);
                codeAddr = HexStringtoDec(ptChar, 3, 4);
                codeType = HexStringtoDec(ptChar, 7, 2);
                switch (codeType)
                {
                    case 0x00:
                        // The checksum starts from the raw record fields (length, both bytes of
                        // the 16-bit address and the type), so it is taken before the base is
                        // added to codeAddr.
                        checkSum = (byte)((byte)tempLen + (byte)(codeAddr >> 8) + (byte)(codeAddr) + (byte)(codeType));
                        if (addrMode == 0x02)
                        {
                            codeAddr = (baseAddr << 4) + codeAddr;
                        }
                        if (addrMode == 0x04)
                        {
                            codeAddr = (baseAddr << 16) + codeAddr;
                        }
                        // Rejects any record whose bytes would land at or beyond the end of
                        // mBinFileData, measured from startAddr.
                        if (((codeAddr - startAddr) >= MAX_BIN_FILE_SIZE) || ((codeAddr - startAddr + tempLen) > MAX_BIN_FILE_SIZE))
                        {
                            sr.Close();
                            fs.Close();
                            return false;
                        }

                        //写数据;
                        byte dataByte = 0;
                        uint index = 0;
                        int tempIndex = 9;

                        for (index = 0; index < tempLen; index++)
                        {
                            // Each data byte is two hex characters starting at char 9, stored at
                            // its address relative to startAddr and added to the running checksum.
                            dataByte = (byte)HexStringtoDec(ptChar, tempIndex, 2);
                            //写到文件中
                            mBinFileData[codeAddr - startAddr] = dataByte;
                            //计算校验值
                            checkSum += dataByte;
                            codeAddr = codeAddr + 1;
                            tempIndex = tempIndex + 2;
                        }
                        //计算校验码
                        checkSum = (byte)(-checkSum);
                        //得到hex的校验码
                        recordCheckSum = (byte)HexStringtoDec(ptChar, tempIndex, 2);
                        // The checksum is the two's complement of the byte sum. For length 02,
                        // address 0000, type 00 and data 01 02, the sum is 5, so the record must
                        // end in FB.
                        if (recordCheckSum != checkSum)
                        {
                            MessageBox.Show("校验错误 !");
                            sr.Close();
                            fs.Close();
                            return false;
                        }
                        break;

                    case 0x01:
                        readEndLine = true;
                        break;


                    case 0x02:
                        addrMode = 0x02;
                        baseAddr = HexStringtoDec(ptChar, 9, 4);
                        break;

                    case 0x04:
                        addrMode = 0x04;
                        baseAddr = HexStringtoDec(ptChar, 9, 4);
                        break;
                }
            }

            if (!readEndLine)
            {
                sr.Close();
                fs.Close();
                return false;
            }
            fs.Close();
            sr.Close();
            return true;
        }


        /// <summary>
        /// 把Hex数据转换成为Int类型
        /// </summary>
        /// <param name="charData"></param>
        /// <param name="start"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private uint HexStringtoDec(char[] charData, int start, int len)
        {
            // Collects len characters from start and folds the bytes returned by Util, most
            // significant first. For example, bytes 0x12 and 0x34 give 0x1234.
            uint result = 0;
            uint index = 0;
            string srcString = "";


            for (index = 0; index < len; index++)
            {
                srcString = srcString + charData[start + index].ToString();
            }

            // len is 2 or 4 at every call in this file, giving one or two bytes.
            string[] strArray = Util.StringToStringArray(srcString, 2);
            byte[] tempData = Util.StringArrayToByteArray(strArray, strArray.Length);
            result = result + tempData[0];
            if (tempData.Length > 1)
            {
                for (int i = 1; i < tempData.Length; i++)
                {
                    result = result << 8;
                    result += tempData[i];
                }
            }
            return result;
        }

        /// <summary>
        /// 校验
        /// </summary>
        /// <param name="inputStream"></param>
        /// <param name="start"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private uint CheckSum(byte[] inputStream, uint start, uint length)
        {
            // A plain uint byte sum that wraps modulo 2^32. For example, bytes 0xFF and 0x01 give
            // 0x100.
            uint locLoop = 0;
            uint checkSum = 0;
            for (locLoop = 0; locLoop < length; locLoop++)
            {
                checkSum += inputStream[start + locLoop];
            }
            return checkSum;
        }
        #endregion

        #region "扫描可用串口设备"
        /// <summary>
        /// 扫描可用的所有串口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mBtnScanSerialPort_Click(object sender, EventArgs e)
        {
            //清空列表
            mComDeviceList.Items.Clear();

            //扫描设备
            string[] serialPortList = SerialPortHelper.GetSerialPort();
            // With no ports found the list stays empty; the start handler then refuses type 171.
            if (serialPortList.Length != 0)
            {
                //自动显示到下拉列表
                mComDeviceList.Items.AddRange(serialPortList);
                //选择第一个
                mComDeviceList.SelectedIndex = 0;
            }
        }
        #endregion

        #region "打开文件"
        /// <summary>
        /// 按下打开文件，选择升级文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mBtnOpenFile_Click(object sender, EventArgs e)
        {
            // The dialog runs on the UI thread. Only the parsing moves to another thread.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "打开Hex或Bin文件";
            dlg.Filter = "Bin Files (*.bin) | *.bin|Hex Files (*.hex) | *.hex|All Files (*.*) | *.*";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The loader thread writes the shared buffer and shows message boxes itself; it
            // reaches the file fields and the dump only through the Invoke helpers.
            Thread openFileThread = new Thread(new ParameterizedThreadStart(OpenBinorHexFile));
            openFileThread.Start(dlg.FileName);
        }

        #endregion

        #region "文件信息"
        /// <summary>
        /// 显示文件信息
        /// </summary>
        private void ShowBinInformation()
        {
            // Called from the loader thread; it re-invokes itself so that all text boxes are set
            // on the UI thread.
            if (InvokeRequired)
            {
                DelegateShowBinInformation e = new DelegateShowBinInformation(ShowBinInformation);
                Invoke(e, new object[] { });
            }
            else
            {
                // Shows whole kilobytes, then the leftover bytes after a dot. For example, 1500
                // bytes gives 1500 / 1024 = 1 and 1500 % 1024 = 476, so the text is "1.476 K
                // byte".
                mTextFileSize.Text = (mHexorBinFileInformation.uCodeFileSize / 1024).ToString() + "."
+ (mHexorBinFileInformation.uCodeFileSize % 1024).ToString() + " K byte";
                // X4 already gives at least 4 hex digits, for example 0x00AB. Longer values keep
                // all their digits.
                mTextCheckSum.Text = "0x" + string.Format("{0:X4}", mHexorBinFileInformation.uCodeFileCheckSum).PadLeft(4, '0');
                mTextStartAddr.Text = "0x" + string.Format("{0:X4}", mHexorBinFileInformation.uCodeFileStartAddr).PadLeft(4, '0');
                mTextFilePath.Text = mHexorBinFileInformation.filePath;
                mTextFileName.Text = mHexorBinFileInformation.fileName;
                mRichTextBin.Clear();
                
            }
        }

        private delegate void DelegateShowBinInformation();
            #endregion

        #region "固件升级线程"
        /// <summary>
        /// 启动固件升级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mBtnStartICP_Click(object sender, EventArgs e)
        {
            // The same button both starts and stops. The lock makes the check and the flag change
            // one step as far as the worker's polls are concerned.
            lock (this.mLockObject)
            {
                if (!mIsUpgrading)
                {
                    // A failed or missing load leaves this false, so no upgrade starts on stale
                    // buffer data.
                    if (!this.mIsOpenFile)
                    {
                        base.Warning("请打开Hex或者Bin文件 ！");

                        return;
                    }

                    //打开串口仪器

                    if (mReaderType == 171)
                    {


                        if (mComDeviceList.Items.Count == 0)
                        {
                            base.Info("请选择可用的串口设备 ！");
                            return;
                        }
                        int DeviceComId = 0;
                        // Takes the text inside the parentheses at the end, then drops its first 3
                        // characters. For example, "USB Serial (COM5)" gives "COM5", then "5", and
                        // the port is opened as 5 - 1 = 4.
                        string comStr = mComDeviceList.SelectedItem.ToString();
                        int index = comStr.IndexOf("(");
                        string DeviceComStr = comStr.Substring(index + 1, comStr.Length - index - 2);
                        DeviceComStr = DeviceComStr.Substring(3, DeviceComStr.Length - 3);
                        try
                        {
                            DeviceComId = Convert.ToInt32(DeviceComStr);
                        }
                        catch (Exception)
                        {
                            base.Error("错误", "串口错误 ！");
                            return;
                        }

                        //初始化设备
                        int retCommWrite = UartProtocolHelper.DeviceInitCommunicate(DeviceComId - 1, 115200);
                        // A non-zero return aborts before any thread starts or any flag changes.
                        if (retCommWrite != 0)
                        {
                            base.Error("错误", "打开串口失败！");
                            return;
                        }
                    }
                    // For type 236 no port is opened here; the worker's scan loop calls
                    // DeviceInitCommunicate itself.
                    mTextLogcat.Clear();
                    //创建升级线程
                    Thread startThread = new Thread(new ThreadStart(StartICPThread));
                    // The thread is started before mIsUpgrading is set true. Its stop checks take
                    // mLockObject, which this handler still holds, so they cannot see the old
                    // false value.
                    startThread.Start();
                    mProgressBar.Visible = true;
                    mLabPercent.Visible = true;
                    mIsUpgrading = true;
                    mBtnStartICP.Text = "停止";
                    mBtnStartICP.ForeColor = Color.Red;
                    mBtnOpenFile.Enabled = false;
                    mRProgressBar.Show();
                }
                else
                {
                    // Only clears the flag and restores the button. The worker sees the change at
                    // its next check, returns, and its finally block calls ProcessStopICP.
                    mIsUpgrading = false;
                    mBtnStartICP.Text = "开始升级";
                    mProgressBar.Visible = false;
                    mLabPercent.Visible = false;
                    mBtnStartICP.ForeColor = Color.SteelBlue;
                    mBtnOpenFile.Enabled = true;
                }
            }
            // Runs after every click, whether it started or stopped the upgrade.
            this.mProgressBar.Maximum = 100;
            this.mProgressBar.Minimum = 0;
        }

        /// <summary>
        /// 1、进入Boot模式
        /// 2、检验设备信息
        /// 3、擦除App.bin
        /// 4、写数据到Flash中，并读出校验
        /// 5、校验整个文件
        /// 6、重启App.bin
        /// </summary>
        private void StartICPThread()
        {
            // Worker for one upgrade run. It scans until the bootloader answers, then queries its
            // version, erases, writes the image in 48-byte blocks, verifies a checksum and
            // switches to the application. Every return, including timeouts and stops, passes
            // through the finally block.
            string tempStr = "";
            int retCmd = 0;
            int tempInt = 0;
            int tempCount = 0;
            int tempAddr = 0;
            int timeDelay = 0;
            int progress = 0;
            byte[] rephBuffer = new byte[255];
            byte[] cmdBuffer = new byte[255];
            byte rephIndex = 0;
            byte stepBytes = 0;

            try
            {
                WriteLogcat("正在扫描设备.", 0);

                //
                // 1、进入Boot模式
                //
                if (mReaderType == 236)
                {
                    // Type 236 scans by trying to open communication: up to 3000 tries with 200 ms
                    // sleeps, which is about 600 s of waiting in all.
                    timeDelay = 3000;
                    while (timeDelay > 0)
                    {

                        // A return of 0 leaves the loop with timeDelay still above 0, so the
                        // timeout test below is skipped.
                        retCmd = UartProtocolHelper.DeviceInitCommunicate(100, 0);
                        if (retCmd == 0)
                        {
                            break;
                        }
                        // Checked after each failed try, so a stop click ends the scan within one
                        // try plus the lock wait.
                        lock (this.mLockObject)
                        {
                            if (!mIsUpgrading)
                            {
                                WriteLogcat("停止扫描 ... ...", 1);
                                UartProtocolHelper.DeviceExitCommunicate();
                                return;
                            }
                        }

                        Thread.Sleep(200);
                        timeDelay--;

                        //没找到设备，继续找
                        DisplayScanText();
                    }
                    //没找到设备
                    if (timeDelay <= 0)
                    {
                        // Reached only when every try failed, which leaves timeDelay at 0.
                        WriteLogcat("扫描设备超时 ...... ", 1);
                        return;
                    }
                }
                else
                {
                    // Other types use the port already opened by the click handler and poll the
                    // bootloader version: 300 tries with 20 ms sleeps, about 6 s.
                    timeDelay = 300;
                    while (timeDelay > 0)
                    {
                        // rephBuffer and rephIndex are passed by ref and filled with the reply.
                        retCmd = UartProtocolHelper.GetBootladerVersion(0x00, ref rephBuffer[0], ref rephIndex, 0xFF);

                        if (retCmd == 0)
                        {
                            break;
                        }

                        lock (this.mLockObject)
                        {
                            if (!mIsUpgrading)
                            {
                                WriteLogcat("停止扫描 ... ...", 1);
                                UartProtocolHelper.DeviceExitCommunicate();
                                return;
                            }
                        }

                        Thread.Sleep(20);
                        timeDelay--;

                        //没找到设备，继续找
                        DisplayScanText();
                    }
                    //没找到设备
                    if (timeDelay <= 0)
                    {
                        WriteLogcat("扫描设备超时，请确认设备是否连接或则端口号是否正确 ...... ", 1);
                        return;
                    }
                }

                #region "升级开始之后，不允许终止扫描"
                // From here until the write loop the scan animation stops. This part checks for a
                // stop only before erasing, before the write loop and before switching.
                Thread.Sleep(2345);
                HideProgressBar();
                WriteLogcat("扫描设备成功 ... ...", 0);


                int tickStart = Environment.TickCount;
                WriteLogcat("设备进入升级模式...", 0);
                progress = 0;
                UpdateProgressBar(progress);

                // The version is queried again, and this time its reply is logged.
                retCmd = UartProtocolHelper.GetBootladerVersion(0x00, ref rephBuffer[0], ref rephIndex, 0xFF);
                if (retCmd != 0)
                {
                    if (retCmd == UartProtocolHelper.DEVICE_ERROR_TIMEOUT)
                    {
                        tempStr = "发送指令，设备进入升级模式超时...";
                    }
                    else
                    {
                        tempStr = "进入升级模式失败...";
                    }
                    WriteLogcat(tempStr, 1);
                }
                else
                {
                    //结束符号
                    rephBuffer[rephIndex + 2] = 0x00;
                    // A zero byte is written after rephIndex + 2 reply bytes, then the buffer is
                    // decoded with the system default encoding.
                    WriteLogcat("设备进入升级模式成功, \r\nBootloader 版本号 " + Encoding.Default.GetString(rephBuffer), 0);

                    //
                    // 2、擦除App.bin
                    //
                    WriteLogcat("正在擦除Flash ... ... ", 0);
                    // This is the last point to stop before the flash is erased.
                    lock (this.mLockObject)
                    {
                        if (!mIsUpgrading)
                        {
                            UartProtocolHelper.DeviceExitCommunicate();
                            return;
                        }
                    }

                    WriteLogcat("正在擦除Flash, 请稍等 ... ... ", 0);
                    int tickEraseFlash = Environment.TickCount;
                    // Every failure branch after this point only logs; control falls through to
                    // the finally block without writing anything.
                    retCmd = UartProtocolHelper.EarseFlashApp(0x00);
                    if (retCmd != 0)
                    {
                        if (retCmd == UartProtocolHelper.DEVICE_ERROR_TIMEOUT)
                        {
                            tempStr = "擦除App 超时...";
                        }
                        else
                        {
                            tempStr = "擦除App 失败...";
                        }
                        WriteLogcat(tempStr, 1);
                    }
                    else
                    {
                        tempStr = "擦除App 成功, 耗时时间 = " + (Environment.TickCount - tickEraseFlash) + " 毫秒... ...";
                        WriteLogcat(tempStr, 0);


                        // 5% marks the erase; the writes fill 5 to 95 and verification takes the
                        // rest.
                        progress = 5;

                        UpdateProgressBar(progress);

                        Thread.Sleep(100);

                        //
                        //3、写数据到Flash中，并读出校验
                        //
                        int tickWriteFlash = 0;
                        tempInt = 0;

                        // tempCount counts the bytes still to send and tempInt the bytes already
                        // sent, which is also the buffer offset.
                        tempCount = (int)mHexorBinFileInformation.uCodeFileSize;

                        while (tempCount > 0)
                        {
                            // Every block is sent as 0x30 = 48 bytes, but the last one holds only
                            // the bytes left. tempCount is set to 0 there, so the loop ends after it.
                            if (tempCount >= 0x30)
                            {
                                stepBytes = 0x30;
                                tempCount -= stepBytes;
                            }
                            else
                            {
                                stepBytes = (byte)tempCount;
                                tempCount = 0;
                            }
                            // Copies the next block from the buffer at offset tempInt into
                            // cmdBuffer, which is 255 bytes long and so fits a 48-byte block.
                            for (tempAddr = 0; tempAddr < stepBytes; tempAddr++)
                            {
                                cmdBuffer[tempAddr] = mBinFileData[tempAddr + tempInt];
                            }

                            //找设备的时候，升级， 写flash即可
                            switch (mReaderType)
                            {
                                // Type 171 writes at the image offset itself.
                                case 171:
                                    retCmd = UartProtocolHelper.WriteFlash(0, tempInt, stepBytes, ref cmdBuffer[0], stepBytes);
                                    break;
                                // Type 236 writes each block at the image offset plus 0x1800, and
                                // uses its own write call.
                                case 236:
                                    retCmd = UartProtocolHelper.WriteFlashForTooBigFile(0, tempInt + 0x1800, stepBytes, ref cmdBuffer[0], stepBytes);
                                    break;
                            }

                            //写Flash失败
                            if (retCmd != 0)
                            {
                                if (retCmd == UartProtocolHelper.DEVICE_ERROR_TIMEOUT)
                                {
                                    tempStr = "写Flash 超时...";
                                }
                                else
                                {
                                    tempStr = "写Flash 失败...";
                                }
                                WriteLogcat(tempStr, 1);

                                return;
                            }

                            // tempInt is advanced only after a write succeeds, so it also counts
                            // the bytes confirmed written.
                            tempInt = tempInt + stepBytes;

                            // Maps bytes sent onto 5..95. For a 100-byte image the blocks are 48,
                            // 48 and 4, giving 5 + 48 × 90 / 100 = 48, then 91, then 95. At the
                            // 2,080,768-byte maximum the product is about 187 million, which still
                            // fits in an int. With size 0 the loop never runs, so this division is
                            // never reached.
                            progress = (5 + ((int)mHexorBinFileInformation.uCodeFileSize - tempCount) * 90 / (int)mHexorBinFileInformation.uCodeFileSize);
                            UpdateProgressBar(progress);
                            // tickWriteFlash holds the last logged percent, so a log line is
                            // written only when the percent changes, not for every block.
                            if (tickWriteFlash != progress)
                            {
                                tickWriteFlash = progress;
                                tempStr = "Flash 已写入" + tempInt + " 字节... ...";
                                WriteLogcat(tempStr, 0);
                            }

                            // Stops are checked between blocks, so a stop click leaves the flash
                            // partly written.
                            lock (this.mLockObject)
                            {
                                if (!mIsUpgrading)
                                {
                                    UartProtocolHelper.DeviceExitCommunicate();
                                    return;
                                }
                            }
                        }

                        tempStr = "固件写入完毕， 开始校验...";
                        WriteLogcat(tempStr, 0);
                        progress = 97;
                        UpdateProgressBar(progress);
                        Thread.Sleep(100);

                        //
                        //4、校验Flash
                        //
                        //1处理验证数据
                        byte[] dataCheckBuf = new byte[mHexorBinFileInformation.uCodeFileSize + 512];

                        // Each image byte is XORed with 0x86 before summing. Only the resulting
                        // sum and the size are sent; the device is given no data in this step.
                        for (tempAddr = 0; tempAddr < mHexorBinFileInformation.uCodeFileSize; tempAddr++)
                        {
                            dataCheckBuf[tempAddr] = (byte)(mBinFileData[tempAddr] ^ 0x86);
                        }

                        // Sums exactly uCodeFileSize bytes, so the extra 512 zero bytes in
                        // dataCheckBuf do not change it.
                        uint tempCheckSum = CheckSumData(dataCheckBuf, mHexorBinFileInformation.uCodeFileSize);
                        switch (mReaderType)
                        {
                            // Type 171 verifies from address 0; type 236 verifies from 0x1800,
                            // matching its write offset.
                            case 171:
                                retCmd = UartProtocolHelper.CheckBootloader(0, 0, mHexorBinFileInformation.uCodeFileSize, tempCheckSum);
                                break;
                            case 236:
                                retCmd = UartProtocolHelper.CheckBootloaderForTooBigFile(0, 0x1800, mHexorBinFileInformation.uCodeFileSize, tempCheckSum);
                                break;
                        }

                        {
                            // Failure only logs, and the device is not switched to the
                            // application.
                            if (retCmd != 0)
                            {
                                if (retCmd == UartProtocolHelper.DEVICE_ERROR_TIMEOUT)
                                {
                                    tempStr = "数据校验 超时...";
                                }
                                else
                                {
                                    tempStr = "数据校验 失败...";
                                }
                                WriteLogcat(tempStr, 1);

                            }
                            else
                            {
                                tempStr = "数据校验成功... ...";
                                WriteLogcat(tempStr, 0);
                                progress = 99;
                                UpdateProgressBar(progress);
                                Thread.Sleep(200);

                                //
                                //5、重启设备
                                //
                                lock (this.mLockObject)
                                {
                                    if (!mIsUpgrading)
                                    {
                                        UartProtocolHelper.DeviceExitCommunicate();
                                        return;
                                    }
                                }

                                // This is reached only after a successful verify and a final stop
                                // check; 100% is shown only if the switch succeeds.
                                retCmd = UartProtocolHelper.SwitchApp(0x00);
                                if (retCmd != 0)
                                {
                                    if (retCmd == UartProtocolHelper.DEVICE_ERROR_TIMEOUT)
                                    {
                                        tempStr = "跳转App超时...";
                                    }
                                    else
                                    {
                                        tempStr = "跳转App失败...";
                                    }
                                    WriteLogcat(tempStr, 1);
                                }
                                else
                                {
                                    tempStr = "跳转App 成功, 升级结束... ...";
                                    WriteLogcat(tempStr, 0);

                                    tempStr = "升级共计耗时： " + (Environment.TickCount - tickStart) + " ms";
                                    WriteLogcat(tempStr, 0);

                                    progress = 100;
                                    UpdateProgressBar(progress);

                                }
                            }
                        }
                    }
                }
                #endregion
            }
            finally
            {
                // Runs on every exit path, whether the run succeeded, failed, timed out or was
                // stopped.
                ProcessStopICP();
            }
        }

        /// <summary>
        /// 处理开始/停止/退出 升级
        /// </summary>
        private void ProcessStopICP()
        {
            // Called from the worker, it moves to the UI thread. If the form is closing it returns
            // at once, so neither the controls nor DeviceExitCommunicate are touched in that case.
            if (InvokeRequired)
            {
                lock (this.mLockObject)
                {
                    //如果正在退出，不需要处理
                    if (this.mIsClosing)
                    {
                        return;
                    }
                }
                DelegateProcessStopICP e = new DelegateProcessStopICP(ProcessStopICP);
                Invoke(e, new object[] { });
                return;
            }

            // Resets the flag and the button and hides the spinner. The linear bar and percent
            // label stay as they were, so the last percent is still shown.
            lock (this.mLockObject)
            {
                mIsUpgrading = false;
                mBtnOpenFile.Enabled = true;
                mBtnStartICP.ForeColor = Color.SteelBlue;
                mBtnStartICP.Text = "开始升级";
                mRProgressBar.Hide();
                UartProtocolHelper.DeviceExitCommunicate();
            }
        }

        private delegate void DelegateProcessStopICP();

        /// <summary>
        /// Hides the spinning indicator once the scan succeeds, after the same closing check as the
        /// other helpers.
        /// </summary>
        private void HideProgressBar()
        {
            if (InvokeRequired)
            {
                lock (this.mLockObject)
                {
                    //如果正在退出，不需要处理
                    if (this.mIsClosing)
                    {
                        return;
                    }
                }
                DelegateHideProgressBar e = new DelegateHideProgressBar(HideProgressBar);
                Invoke(e, new object[] { });
                return;
            }

            mRProgressBar.Hide();
        }

        private delegate void DelegateHideProgressBar();

        /// <summary>
        /// Animates the scan message by cycling the log box's whole text through six dot patterns,
        /// one step per failed scan try.
        /// </summary>
        private void DisplayScanText()
        {
            if (InvokeRequired)
            {
                lock (this.mLockObject)
                {
                    //如果正在退出，不需要处理
                    if (this.mIsClosing)
                    {
                        return;
                    }
                }
                DisplayScanTextDelegate e = new DisplayScanTextDelegate(DisplayScanText);
                Invoke(e, new object[] { });
                return;
            }
            // Only an exact match to one of the six strings advances; any other text, such as
            // after other log lines, is left as is.
            string tickScanning = mTextLogcat.Text;
            switch (tickScanning)
            {
                case "正在扫描设备.":
                    mTextLogcat.Text = "正在扫描设备..";
                    break;
                case "正在扫描设备..":
                    mTextLogcat.Text = "正在扫描设备...";
                    break;
                case "正在扫描设备...":
                    mTextLogcat.Text = "正在扫描设备... .";
                    break;
                case "正在扫描设备... .":
                    mTextLogcat.Text = "正在扫描设备... ..";
                    break;
                case "正在扫描设备... ..":
                    mTextLogcat.Text = "正在扫描设备... ...";
                    break;
                case "正在扫描设备... ...":
                    mTextLogcat.Text = "正在扫描设备.";
                    break;
                default:
                    break;
            }
        }

        private delegate void DisplayScanTextDelegate();

        /// <summary>
        /// 升级数据，校验和
        /// </summary>
        /// <param name="inputStream"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private uint CheckSumData(byte[] inputStream, uint length)
        {
            // The same wrapping byte sum as CheckSum, but it starts at 0 and returns 0 for a null
            // array.
            uint index = 0;
            uint checkSum = 0;
            //入口参数判断
            if (inputStream == null)
            {
                return 0;
            }

            //计算校验值
            for (index = 0; index < length; index++)
            {
                checkSum += (inputStream[index]);
            }
            return checkSum;
        }

        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="position"></param>
        private void UpdateProgressBar(int position)
        {
            // position is expected to be within the bar's 0..100 range, which is set in
            // mBtnStartICP_Click.
            if (InvokeRequired)
            {
                lock (this.mLockObject)
                {
                    //如果正在退出，不需要处理
                    if (this.mIsClosing)
                    {
                        return;
                    }
                }
                DelegateUpdateProgressbar e = new DelegateUpdateProgressbar(UpdateProgressBar);
                Invoke(e, new object[] { position });
                return;
            }
            this.mProgressBar.Value = position;
            this.mLabPercent.Text = position.ToString() + "%";
        }

        private delegate void DelegateUpdateProgressbar(int position);

        /// <summary>
        /// 输出日志
        /// </summary>
        /// <param name="strLogcat"></param>
        private void WriteLogcat(string strLogcat, int flag)
        {
            // A flag of 0 writes in indigo; any other value writes in red, which is how failures
            // and stops are logged.
            if (InvokeRequired)
            {
                lock (this.mLockObject)
                {
                    //如果正在退出，不需要处理
                    if (this.mIsClosing)
                    {
                        return;
                    }
                }
                DelegateWriteLogcat e = new DelegateWriteLogcat(WriteLogcat);
                Invoke(e, new object[] { strLogcat, flag });
                return;
            }

            //日志写在这里
            if (flag == 0)
            {
                this.mTextLogcat.AppendTextEx(strLogcat, Color.Indigo);
            }
            else
            {
                this.mTextLogcat.AppendTextEx(strLogcat, Color.Red);
            }
        }

        private delegate void DelegateWriteLogcat(string strLogcat, int flag);
        #endregion

        /// <summary>
        /// Clearing mIsUpgrading makes the worker return at its next check, and mIsClosing makes
        /// every Invoke helper skip the controls. The 100 ms sleep then delays the close by that
        /// long.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            lock (this.mLockObject)
            {
                mIsUpgrading = false;
                this.mIsClosing = true;
            }
            //等待线程退出
            Thread.Sleep(100);
        }

        /// <summary>
        /// Sorts all 16 models into the two protocol groups. The 171 group enables port scanning
        /// and selection; the 236 group disables them, because its worker opens communication
        /// itself.
        /// </summary>
        private void mComModuleList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string readerType = mComModuleList.Text;

            switch (readerType)
            {
                case "M159":
                case "M161":
                case "M171":
                case "M173":
                case "M184":
                case "M186":
                case "M196":
                case "M198":
                case "M220":
                case "M222":
                case "M226":
                case "M228":
                    mReaderType = 171;
                    mComDeviceList.Enabled = true;
                    mBtnScanSerialPort.Enabled = true;
                    break;
                case "M219":
                case "M225":
                case "M236":
                case "M234":
                    mReaderType = 236;
                    mComDeviceList.Enabled = false;
                    mBtnScanSerialPort.Enabled = false;
                    break;
            }
        }
    }
}
