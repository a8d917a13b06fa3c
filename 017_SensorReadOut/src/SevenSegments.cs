/*
 * Draws one seven-segment digit onto a Graphics surface and raises PropertyChanged whenever the
 * shown value is set. Each of the seven segments is a six-point polygon on a 10 by 18 grid. Paint
 * scales that grid to the clip bounds, clears the area with the back brush, then fills every
 * segment that the current value's row marks as lit.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace SensorReadout
{
    public class SevenSegments : INotifyPropertyChanged
    {
        //INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        private const int sx = 10;  //Original size of the polygons in the x coordinate
        private const int sy = 18;  //Original size of the polygons in the y coordinate
        private int _digit; //Digit related to this segment

        private Brush _BrushBack;
        private Brush _BrushFore;

        /// <summary>
        /// Row m holds the x coordinates of segment m's six vertices, and polysy holds the matching
        /// y values in the same order: top, upper right, lower right, bottom, lower left, upper
        /// left, middle.
        /// </summary>
        private int[,] polysx = new int[,] {
            { 1, 2, 8, 9, 8, 2 },
            { 9, 10, 10, 9, 8, 8 },
            { 9, 10, 10, 9, 8, 8 },
            { 1, 2, 8, 9, 8, 2 },
            { 1, 2, 2, 1, 0, 0 },
            { 1, 2, 2, 1, 0, 0 },
            { 1, 2, 8, 9, 8, 2 },
        };

        private int[,] polysy = new int[,] {
            { 1, 0, 0, 1, 2, 2 },
            { 1, 2, 8, 9, 8, 2 },
            { 9, 10, 16,17,16,10 },
            { 17,16, 16,17,18,18 },
            { 9, 10, 16,17,16,10 },
            { 1, 2, 8, 9, 8, 2 },
            { 9, 8, 8, 9,10, 10 },
        };

        /// <summary>
        /// Each row is a value from 0 to 11 and each column is a segment in polysx order; 1 means
        /// lit, so rows 10 and 11 give two extra patterns beyond 9.
        /// </summary>
        private int[,] digits = new int[,] { //index --> digit value
            {1,1,1,1,1,1,0},
            {0,1,1,0,0,0,0},
            {1,1,0,1,1,0,1},
            {1,1,1,1,0,0,1},
            {0,1,1,0,0,1,1},
            {1,0,1,1,0,1,1},
            {1,0,1,1,1,1,1},
            {1,1,1,0,0,0,0},
            {1,1,1,1,1,1,1},
            {1,1,1,1,0,1,1},
            {1,0,0,1,1,1,0},
            {1,1,1,0,1,1,0},
        };

        //Property accessed INotifyPropertyChanged
        public int Digit { //digit to be displayed
            get
            {
                return _digit;
            }
            set
            {
                // The range matches the 12 rows of digits; a bad value throws before the field or
                // any listener changes.
                if (value < 0 || value > 11)
                    throw new OverflowException("Set a correct digit!");

                _digit = value;

                //Send notification
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Digit"));
            }
        }

        public void Paint(Graphics g)
        {
            // The scale factors stretch the grid to fill the clip area; for example, a width of 50
            // gives fsx 5, so x 9 lands at pixel 45.
            float fsx = ((float)g.ClipBounds.Width) / sx;
            float fsy = ((float)g.ClipBounds.Height) / sy;

            //Clean the paint
            g.FillRectangle(_BrushBack, 0, 0, g.ClipBounds.Width, g.ClipBounds.Height);

            // One buffer serves every lit segment, and all six points are overwritten before each
            // fill.
            Point[] pos = new Point[6];

            for (int m = 0; m < 7; m++) //paint the polygon which are on
            {
                if (digits[_digit, m] == 1) //draw the segment only if it's on!
                {
                    for (int i = 0; i < 6; i++)
                    {
                        pos[i].X = (int)(fsx * polysx[m, i]);
                        pos[i].Y = (int)(fsy * polysy[m, i]);
                    }

                    g.FillPolygon(_BrushFore, pos);
                }
            }
        }

        /// <summary>
        /// Starts at 0 with silver background and white smoke segments, and raises no notification.
        /// </summary>
        public SevenSegments()
        {
            _digit = 0;
            _BrushBack = Brushes.Silver;
            _BrushFore = Brushes.WhiteSmoke;
        }

    }
}
