/*
 * Converts between degrees and radians and looks up unit direction vectors for whole degrees from
 * a cosine/sine table. It also measures the angle and the distance between two pos2f points. The
 * constructor fills the table, so every lookup depends on it having run. debug_write is separate
 * and writes one string to a file.
 */
using System;

#region using
using System.IO;
#endregion

namespace Rentator
{
    public class Utility
    {
        /// <summary>
        /// Interleaved pairs for 0 to 359 degrees: entry 2*i holds the cosine (x) and 2*i+1 holds
        /// the sine (y).
        /// </summary>
        private float[] around_xy;
        
        public Utility()
        {
            around_xy=new float[720];
            setAround();
        }
        public int getKakudo(float rad)
        {
            // The int cast truncates toward zero, so 1 radian (about 57.3 degrees) returns 57.
            return (int)(rad * 180 / System.Math.PI);
        }
        public float getRad(int Kakudo)
        {
            return (float)(Kakudo * System.Math.PI / 180);
        }
        public void setAround()
        {
            System.Console.WriteLine("setAround()");
            for (int i = 0; i < 360; i++)
            {
                double rad = i*System.Math.PI / 180;
                double resX = System.Math.Cos(rad);
                double resY = System.Math.Sin(rad);
                // Each double becomes a float by formatting it as text and parsing it back; the
                // current culture is used for both steps.
                float x = float.Parse(resX.ToString());
                float y = float.Parse(resY.ToString());
                around_xy[i*2+0] = x;
                around_xy[i*2+1] = y;
                System.Console.WriteLine(i + ":" + resX + "/" + resY+"  "+x+"/"+y);
            }
            // Exact values overwrite the four axis directions, because the double cosine of 90
            // degrees is about 6e-17 rather than zero.
            around_xy[0*2]=1.0f;
            around_xy[0*2+1]=0.0f;
            around_xy[90*2]=0.0f;
            around_xy[90*2+1]=1.0f;
            around_xy[180*2]=-1.0f;
            around_xy[180*2+1]=0.0f;
            around_xy[270*2]=0.0f;
            around_xy[270*2+1]=-1.0f;
        }
        public void getKakudo(int kakudo,ref pos2f pos)
        {
            if (kakudo < 0)
            {
                // Negative angles wrap into 0 to 359. For example, -450 % -360 is -90, and (360 -
                // 90) % 360 gives 270; for -360 the remainder is 0, so the result is 0.
                kakudo = (360 + (kakudo % -360)) % 360;
            }
            else if (kakudo >= 360)
            {
                kakudo %= 360;
            }
            pos.set(around_xy[kakudo * 2], around_xy[kakudo * 2+1]);
        }
        public float getKakudoX(int kakudo)
        {
            if (kakudo < 0)
            {
                kakudo = (360 + (kakudo % -360)) % 360;
            }
            else if (kakudo >= 360)
            {
                kakudo %= 360;
            }
            return around_xy[kakudo * 2];
        }
        public float getKakudoY(int kakudo)
        {
            if (kakudo < 0)
            {
                kakudo = (360 + (kakudo % -360)) % 360;
            }
            else if (kakudo >= 360)
            {
                kakudo %= 360;
            }
            return around_xy[kakudo * 2+1];
        }
        public float getXY(pos2f p1,pos2f p2)
        {
            double resultA;
            if (p1.getX() == p2.getX() && p1.getY() == p2.getY())
            {
                // Coincident points have no direction; -1 marks that case because real results are
                // never negative.
                return -1;
            }
            // With dx as the first Atan2 argument, subtracting 90 and negating yields a
            // counterclockwise angle from +x. For dx=0 and dy=1, Atan2 gives 0, minus 90 is -90,
            // negated is 90, matching the table's (0,1) entry.
            resultA = System.Math.Atan2(p2.getX()-p1.getX(), p2.getY()-p1.getY()) * 180 / System.Math.PI-90;
            resultA *= -1;
            // Negative results wrap by adding 360, so -45 becomes 315.
            if(resultA<0){
                resultA=360+resultA;
            }else if(resultA>=360){
                resultA %= 360;
            }
            return (float)resultA;

        }
        public float getLengthPoint2Point(pos2f p1,pos2f p2)
        {
            return (float)(System.Math.Sqrt(System.Math.Pow(p1.getX()-p2.getX(),2) + System.Math.Pow(p1.getY()-p2.getY(),2)));
        }

        public void debug_write(string fname, string str)
        {
            // Opening the writer this way replaces any existing file content on each call.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fname);
            sw.WriteLine(str);
            sw.Flush();
            sw.Close();
        }
    }
}
