using System;
using EvnoDor;

namespace EvnoDorExample
{
    /// <summary>
    /// Draws a wall outline and its caption through the DXF back end into the file named on the
    /// command line: EvnoDorExample.exe wall.dxf
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: EvnoDorExample.exe <file.dxf>");
                return 1;
            }
            AllBase graphics = new DXF(args[0]);
            int h = 0, v = 0;
            graphics.opnwk(ref h, ref v);
            graphics.show(0, 0, 1000, 1000);
            graphics.calc_sc(0, 0, 10, 10);
            graphics.pline(2, 0, 2, 10);
            graphics.pline(3, 0, 3, 10);
            graphics.pline(0, 0, 10, 0);
            graphics.settype(1);
            graphics.pline(2.5, 0, 2.5, 10);
            graphics.gtext(5, 5, "Wall", 0, 0, 1, 1);
            graphics.clswk();
            Console.WriteLine("wrote " + args[0]);
            return 0;
        }
    }
}
