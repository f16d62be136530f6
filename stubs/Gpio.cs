// Stand-in for the board's GPIO connector and the chip wired to it: bit 0 chip select (low during a
// frame), bit 1 clock, bit 2 data. The chip takes one data bit, MSB first, on each rising clock edge.
// After 24 bits, select rising writes the low byte to register (word >> 8). When the first 16 bits have
// bit 15 set, the frame reads register (word & 0x7FFF): each later rising edge puts its next bit on data.
using System.Collections.Generic;

namespace sdpApi1
{
    public class Gpio
    {
        public Dictionary<int, byte> registers = new Dictionary<int, byte>();

        byte outputs, levels, chipData;
        int bits, word;
        bool reading;

        public void configOutput(byte mask)
        {
            outputs |= mask;
        }

        public void configInput(byte mask)
        {
            outputs &= (byte)~mask;
        }

        public void dataWrite(byte data)
        {
            byte old = levels;
            levels = (byte)((levels & ~outputs) | (data & outputs));
            bool selected = (levels & 0x01) == 0;

            if ((old & 0x01) != 0 && selected)
            {
                bits = 0;
                word = 0;
                reading = false;
            }
            else if ((old & 0x01) == 0 && !selected && bits == 24 && !reading)
            {
                registers[word >> 8] = (byte)word;
            }
            else if (selected && (old & 0x02) == 0 && (levels & 0x02) != 0)
            {
                if (reading)
                {
                    byte value;
                    registers.TryGetValue(word & 0x7FFF, out value);
                    chipData = (byte)(((value >> (23 - bits)) & 0x01) << 2);
                }
                else
                {
                    word = (word << 1) | ((levels >> 2) & 0x01);
                }
                bits++;
                if (bits == 16)
                    reading = (word & 0x8000) != 0;
            }
        }

        public void dataRead(out byte data)
        {
            data = (byte)((levels & outputs) | (chipData & ~outputs));
        }
    }
}
