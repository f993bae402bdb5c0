/*
 * Exchanges commands with a device over serial COM ports, both as carriage-return-terminated text
 * lines and as binary frames protected by a CRC. GetComportList fills the static port list and
 * sizes Comports, and InitialComport then creates and configures one SerialPort for each name.
 * OpenComport must succeed before SendCommandText or SendCommandBytesToEnv will transmit. All
 * state is static and shared: every method reports its outcome in ResponseStatus, and a successful
 * binary exchange leaves the reply in ReceiveData, ReceiveAddress and ReceiveDatalen. Each
 * exchange clears both buffers, writes, sleeps RECEIVE_WAIT_INTERVAL milliseconds and then blocks
 * on reads.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Xml.Serialization;
using System.Text;

namespace LabdaqEnv
{
    class ComDevice
    {
        /// <summary>
        /// Milliseconds slept between sending a request and starting to read its reply.
        /// </summary>
        public const int RECEIVE_WAIT_INTERVAL = 100;
        /// <summary>
        /// Selects the opcode byte of a binary request: RWMODE_READ gives 1, and any other value
        /// gives 2.
        /// </summary>
        public const int RWMODE_READ = 0;
        public const int RWMODE_WRITE = 1;

        #region enum(enumBaudrate)
        /// <summary>
        /// ボーレート
        /// </summary>
        public enum enumBaudrate
        {
            br1200 = 1200,
            br2400 = 2400,
            br4800 = 4800,
            br9600 = 9600,
            br19200 = 19200,
            br38400 = 38400,
            br57600 = 57600,
            br115200 = 115200
        }
        #endregion

        #region enum(enumDatalength)
        /// <summary>
        /// データビット長
        /// </summary>
        public enum enumDatalength
        {
            len7 = 7,
            len8 = 8
        }
        #endregion

        #region enum(enumParity)
        /// <summary>
        /// パリティー
        /// </summary>
        public enum enumParity
        {
            None,
            Odd,
            Even
        }
        #endregion

        /// <summary>
        /// PC接続可能なCOMポートの数を格納
        /// </summary>
        public static int ComportNumber;

        /// <summary>
        /// PC接続可能なCOMポート名のリストを格納
        /// </summary>
        public static string[] ComportList;
        /// <summary>
        /// COMポートの配列
        /// </summary>
        public static SerialPort[] Comports;

        /// <summary>
        /// 現在選択しているCOMポートのインデックス
        /// </summary>
        public static int CurrentComportIndex;

        /// <summary>
        /// 答信結果文字列
        /// </summary>
        public static string ResponseStatus;
        public static byte[] ReceiveData;
        public static int ReceiveAddress;
        public static int ReceiveDatalen;
        /// <summary>
        /// 接続可能なCOMポートを列挙しComportsを確保する
        /// </summary>
        public static void GetComportList()
        {
            // PCから使用可能なCOMポートをすべて入手
            ComportList = System.IO.Ports.SerialPort.GetPortNames();
            // 接続可能なCOMポート数
            ComportNumber = ComportList.Length;

            // With no ports found, Comports keeps its previous value (null on a first call) and
            // the index becomes -1. The other methods test ComportNumber before touching Comports
            // for this reason.
            if (ComportNumber > 0)
            {
                Comports = new SerialPort[ComportNumber];
                CurrentComportIndex = 0;
                ResponseStatus = ComportNumber.ToString() + "個のコムポートが検出されました";
            }
            else
            {
                CurrentComportIndex = -1;
                ResponseStatus = "コムポートは検出されませんでした";
            }
        }
        /// <summary>
        /// Needs GetComportList to have run first. Comports[i] is bound to ComportList[i], and
        /// every port gets 115200 baud, 8 data bits, no parity, one stop bit, no handshake,
        /// 2-second timeouts, ASCII text and "\r" as the line terminator.
        /// </summary>
        public static void InitialComport()
        {
            int i;

            for (i = 0; i < ComportNumber; i++)
            {
                Comports[i] = new SerialPort();
            }
            for (i=0; i < ComportNumber; i++)
            {
                Comports[i].PortName = ComportList[i];
                Comports[i].BaudRate = 115200;
                Comports[i].DataBits = 8;
                Comports[i].StopBits = StopBits.One;
                Comports[i].Parity = Parity.None;
                Comports[i].Handshake = Handshake.None;
                Comports[i].WriteTimeout = 2000;
                Comports[i].ReadTimeout = 2000;
                Comports[i].Encoding = Encoding.ASCII;
                Comports[i].NewLine = "\r";
                Comports[i].ReadBufferSize = 1024;

                // ReceivedBytesThreshold keeps its default of 1: nothing handles DataReceived, and Mono's setter throws.
            }

        }

        /// <summary>
        /// A port that is already open is closed and reopened. An exception from Open becomes
        /// false, with the port name in ResponseStatus. index is used as given, without a range
        /// check.
        /// </summary>
        public static bool OpenComport(int index)
        {
            if (ComportNumber <= 0)
            {
                ResponseStatus = "COMポートは検出されていません";
                return false;
            }
            if (Comports[index].IsOpen == true)
            {
                Comports[index].Close();
            }

            try
            {
                Comports[index].Open();
            }
            catch(Exception)
            {
                ResponseStatus = "COMポートオープンエラー >" + Comports[index].PortName;
                return false;
            }
            ResponseStatus = "COMポートオープンOK >" + Comports[index].PortName;
            return true;
            
        }

        /// <summary>
        /// Closing a port that is not open still counts as success and reports OK.
        /// </summary>
        public static bool CloseComport(int index)
        {
            if (ComportNumber <= 0)
            {
                ResponseStatus = "COMポートは検出されていません";
                return false;
            }

            try
            {
                if (Comports[index].IsOpen == true)
                {
                    Comports[index].Close();
                }
            }
            catch (Exception)
            {
                ResponseStatus = "COMポートクローズエラー >" + Comports[index].PortName;
                return false;
            }
            ResponseStatus = "COMポートクローズOK >" + Comports[index].PortName;
            return true;
            
        }

        /// <summary>
        /// Sends cmd plus "\r", waits, then reads one reply line and discards it, so true only
        /// means a line arrived before the 2-second read timeout. A closed port returns false and
        /// leaves ResponseStatus unchanged.
        /// </summary>
        public static bool SendCommandText(int index,string cmd)
        {
            if (ComportNumber <= 0)
            {
                ResponseStatus = "COMポートは検出されていません";
                return false;
            }

            if (Comports[index].IsOpen == false) return false;

            try
            {
                // Emptying both buffers first keeps bytes left over from an earlier exchange from
                // being taken as this reply.
                Comports[index].DiscardOutBuffer();
                Comports[index].DiscardInBuffer();
                Comports[index].WriteLine(cmd);
            }
            catch (Exception)
            {
                return false;
            }


            Thread.Sleep(RECEIVE_WAIT_INTERVAL);
            try
            {
                Comports[index].ReadLine();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Request frame: two label bytes, a 16-bit length, the rwmode byte, a 16-bit address,
        /// datalen payload bytes and a 16-bit CRC. The 16-bit values are split by BitConverter in
        /// host byte order, which puts the low byte first on little-endian machines. databuff must
        /// hold at least datalen bytes.
        /// </summary>
        public static bool SendCommandBytesToEnv(int index,int rwmode,int address,int datalen,byte[] databuff)
        {

            byte[] buff = new byte[1024];
            byte[] rxbuff = new byte[1024];
            int i, j;
            ushort crc;
            int RetryCount;
            int Datalen;
            int Cmdlen;
            byte [] dd;
            int rxLen;

            ResponseStatus = "";
            ReceiveAddress = 0;
            ReceiveDatalen = 0;

            if (ComportNumber <= 0)
            {
                ResponseStatus = "COMポートは検出されていません";
                return false;
            }
            if (Comports[index].IsOpen == false)
            {
                ResponseStatus = "COMポートがオープンされていません";
                return false;
            }

            Datalen = datalen;
            // Example: with datalen 4, Cmdlen is 7, the length field is 9 and the whole frame is
            // 13 bytes.
            Cmdlen = 3 + Datalen;     //Rwmode(1),address(2),data(n)
            buff[0] = 0x52;         // label
            buff[1] = 0x42;         // label;
            dd = BitConverter.GetBytes((UInt16)(Cmdlen+2));     // RWmode+Address+Data + crc(2)
            buff[2] = dd[0];        //Datalen(2)
            buff[3] = dd[1];
            if (rwmode == RWMODE_READ) buff[4] = 1;     // Rwmode
            else buff[4] = 2;         // Rwmode
            dd = BitConverter.GetBytes((UInt16)address);
            buff[5] = dd[0];        //Address(2)
            buff[6] = dd[1];


            for (i = 0; i < Datalen; i++)
            {
                buff[7 + i] = databuff[i];      //Databuff(n)
            }
            // CRC-16 with initial value 0xFFFF and the reflected polynomial 0xA001 (the Modbus
            // CRC), computed over the 4 + Cmdlen bytes that precede it: the labels, length,
            // rwmode, address and payload.
            crc = 0xffff;
            for (i = 0; i < 4 + Cmdlen; i++)
            {
                crc ^= buff[i];
                for (j = 0; j < 8; j++)
                {
                    if (((int)crc & 1) == 1)
                    {
                        crc >>= 1;
                        crc ^= 0xa001;
                    }
                    else crc >>= 1;
                }
            }
            dd = BitConverter.GetBytes(crc);
            buff[7 + Datalen] = dd[0];    //crc(2)
            buff[8 + Datalen] = dd[1];

            try
            {
                Comports[index].DiscardOutBuffer();
                Comports[index].DiscardInBuffer();

                // Writes the header, the payload and the 2 CRC bytes, e.g. 13 bytes for datalen 4.
                Comports[index].Write(buff, 0, 7 + Datalen+2);
            }
            catch (Exception e)
            {
                ResponseStatus = e.Message;
                return false;
            }
            Thread.Sleep(RECEIVE_WAIT_INTERVAL);
            try
            {

                // Eight bytes: seven for the reply header, plus index 7 for an error code if one
                // follows.
                rxbuff = new byte[8];


                // ReadFull is used because a single Read may return fewer bytes than requested.
                ReadFull(Comports[index], rxbuff, 0, 7);        //Label(2 byte)+Datalen(2 byte)+Rwmode(1 byte)+Address(2 byte) =7 byte

                // The length field counts rwmode, address, payload and CRC, as in the request, so
                // rxLen - 3 bytes follow the 7-byte header.
                rxLen = BitConverter.ToInt16( rxbuff,2);
                // Datalen is reused here to hold the reply's address field (bytes 5 and 6), which
                // later becomes ReceiveAddress.
                Datalen = BitConverter.ToUInt16(rxbuff,5);

                // An error reply is recognised by rwmode 0x81 or 0x82 (the request opcodes with
                // the high bit set) or by 0xFF in the first label byte. One more byte is then read
                // as the error code, turned into text, and prefixed with a read, write or
                // unknown-error label.
                if ((rxbuff[4] == (byte)0x81) || (rxbuff[4] == (byte)0x82)||(rxbuff[0]==(byte)0xff))         // check write and Read error
                {
                    Comports[index].Read(rxbuff, 7, 1);       // error code
                    switch (rxbuff[7])
                    {
                        case 1: ResponseStatus = "Crc Error"; break;
                        case 2: ResponseStatus = "Command error"; break;
                        case 3: ResponseStatus = "Address error"; break;
                        case 4: ResponseStatus = "Length error"; break;
                        case 5: ResponseStatus = "Data error"; break;
                        case 6: ResponseStatus = "Busy"; break;
                        default: ResponseStatus = ""; break;
                    }
                    if (rxbuff[4]  == (byte)0x81)       // Rwmode check
                    {
                        ResponseStatus = "センサーリードエラー >" + ResponseStatus;
                        return false;
                    }
                    else if (rxbuff[4] == (byte)0x82)
                    {
                        ResponseStatus = "センサーライトエラー >" + ResponseStatus;
                        return false;
                    }
                    else
                    {
                        ResponseStatus = "センサー不明エラー >" + ResponseStatus;
                        return false;
                    }

                }
                else            // normal response
                {
                    rxbuff = new byte[rxLen];
                    ReadFull(Comports[index], rxbuff, 0, rxLen - 3);
                    // The 2 CRC bytes are taken off the end of the bytes read; for
                    // rxLen 10 the first 5 bytes become ReceiveData.
                    ReceiveData = new byte[rxLen-5];
                    for (i = 0; i < rxLen-5; i++)
                    {
                        ReceiveData[i] = rxbuff[i];
                    }
                    // For rxLen 10, ReceiveAddress gets the reply address and ReceiveDatalen is 5.
                    ReceiveAddress = Datalen;
                    ReceiveDatalen = rxLen - 5;
                }



            }
            catch (Exception)
            {
                // Any exception, including a read timeout, returns false. ResponseStatus stays
                // empty unless an error reply had already been decoded.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Calls Read repeatedly, filling buf from offset + got, until count bytes have arrived.
        /// Each Read blocks until at least one byte is available. If the port's ReadTimeout (2000
        /// ms here) expires, a TimeoutException ends the loop and reaches the caller's catch.
        /// </summary>
        private static void ReadFull(SerialPort port, byte[] buf, int offset, int count)
        {
            int got = 0;
            while (got < count)
            {
                got += port.Read(buf, offset + got, count - got);
            }
        }

    }
}
