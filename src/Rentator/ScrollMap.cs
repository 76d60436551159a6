/*
 * Holds a fixed 512 by 18 grid of integers. load fills it from a comma-separated text file decoded
 * with code page 932, and get and set read or write single cells.
 */
using System;
using System.Text;
using System.IO;

namespace Rentator
{
    public class ScrollMap
    {
        private int[,] data;

        public ScrollMap()
        {
            data = new int[512, 18];
        }
        public void init()
        {
        }
        public void load(string fname)
        {
            StreamReader sr = new StreamReader(fname, Encoding.GetEncoding(932));
            int localY = 0;
            while (sr.Peek() != -1)
            {
                string line = sr.ReadLine();
                string[] data_input = line.Split(',');

                int j;
                for (j = 0; j < data_input.Length; j++)
                {
                    // Each field's position on its line is the first index and the line number is
                    // the second. A line with more than 512 fields or a file with more than 18
                    // lines throws, and so does a field that is not an integer.
                    data[j, localY] = int.Parse(data_input[j]);
                }
                localY += 1;
            }
            sr.Close();
        }
        public int get(int x, int y)
        {
            return data[x, y];
        }
        public void set(int x, int y, int value)
        {
            data[x, y] = value;
        }
    }
}
