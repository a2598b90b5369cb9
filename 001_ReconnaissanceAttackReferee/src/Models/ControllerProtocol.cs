/*
 * Builds and parses the byte frames exchanged with a controller: a header byte, an ID byte, a
 * length byte, one byte per data item, then an XOR check byte. Packet turns the Header, ID,
 * DataSize and Data properties into such a frame. UnPacket fills those same fields back from a
 * received buffer, so one instance holds the state of the last frame it built or read. Both routes
 * call CalCheckSum, which XORs the bytes it is given into one value.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Collections.Generic;

namespace ReconnaissanceAttackReferee.Models
{
    public class ControllerProtocol
    {
        /// <summary>
        /// Default frame header. UnPacket overwrites it with whatever byte the received buffer
        /// starts with.
        /// </summary>
        byte header = 0x54;

        public byte Header { get => header; set => header = value; }

        byte iD;

        public byte ID { get => iD; set => iD = value; }

        byte dataSize;

        public byte DataSize { get => dataSize; set => dataSize = value; }

        string[] data;

        public string[] Data { get => data; set => data = value; }

        byte check;

        public byte Check { get => check; }

        public byte[] Packet()
        {
            // DataSize, not Data.Length, sizes the frame, so it must be set before calling. For
            // DataSize 2 the frame is 6 bytes: indices 0 to 2 hold header, ID and length, 3 and 4
            // hold data, and 5 holds the check.
            byte[] bytes = new byte[DataSize + 4];
            bytes[0] = header;
            bytes[1] = ID;
            bytes[2] = (byte)(this.Data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                if (iD == 0x05)
                {//得分,对应分数0-20
                    // Under ID 0x05 each item is parsed as an int and only its low byte is kept,
                    // taken from whichever end BitConverter puts it on this machine. For example,
                    // "15" becomes 0x0F and 300 becomes 0x2C.
                    if (BitConverter.IsLittleEndian)
                        bytes[3 + i] = BitConverter.GetBytes(int.Parse(data[i])).FirstOrDefault();
                    else
                        bytes[3 + i] = BitConverter.GetBytes(int.Parse(data[i])).LastOrDefault();
                }
                else
                    Encoding.ASCII.GetBytes(data[i]).CopyTo(bytes, 3 + i);
            }

            // The check covers only the data bytes: for data 0x31, 0x32 it is 0x31 ^ 0x32 = 0x03.
            bytes[bytes.Length - 1] = CalCheckSum(bytes.Skip(3).Take(DataSize).ToArray(), DataSize);
            return bytes;
        }

        /// <summary>
        /// 处理下位机发送过来的数据
        /// </summary>
        public bool UnPacket(byte[] bytes)
        {
            // A buffer too short to hold header, ID and length is rejected before any index is read.
            if (bytes == null || bytes.Length < 3)
                return false;

            var isValid = false;
            // These fields are written before the length check, so even a rejected buffer changes
            // Header, ID and DataSize.
            header = bytes[0];
            iD = bytes[1];
            dataSize = bytes[2];
            // A packet with no data bytes, or with fewer bytes than its length byte and the check
            // need, is invalid.
            if (dataSize == 0 || bytes.Length < dataSize + 4)
                return false;
            // One string per data byte.
            data = new string[DataSize];
            for (int i = 0; i < dataSize; i++)
            {
                // Under ID 0x07 the byte is placed in the low byte of a four-byte buffer and read
                // as an int, so on a little-endian machine 0x14 becomes "20". Under any other ID
                // each byte is read as one ASCII character.
                if (iD == 0x07)
                {//得分
                    byte[] valueBytes = new byte[4];
                    valueBytes[0] = bytes.Skip(3 + i).Take(1).ToArray().First();
                    data[i] = BitConverter.ToInt32(valueBytes, 0).ToString();
                }
                else
                    data[i] = Encoding.ASCII.GetString(bytes.Skip(3 + i).Take(1).ToArray());
            }

            // With the default header the check spans the data bytes only. Any other header makes
            // it span every byte but the last, so header, ID and length are included.
            if (header == 0x54)
                check = CalCheckSum(bytes.Skip(3).Take(dataSize).ToArray(), dataSize);
            else
                check = CalCheckSum(bytes, (uint)(bytes.Length - 1));

            // The expected check is the buffer's final byte, so the buffer must end exactly at the
            // check byte.
            if (check == bytes[bytes.Length - 1])
                isValid = true;

            return isValid;
        }

        /// <summary>
        /// 计算校验
        /// </summary>
        /// <param name="data"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        byte CalCheckSum(byte[] data, uint size)
        {
            //起始累加值为协议的第一字节
            byte check = data[0];

            //第二字节开始到数据末尾依次异或
            for (int i = 1; i < size; i++)
            {
                check = (byte)(check ^ data[i]);
            }

            // With size 1 the loop does not run and the result is just data[0].
            return check;
        }
    }
}
