using System;
using sxnet;

// The library's one short example: connects to the CAD on the given port, reads the system
// state, creates a 3D line and a block, and reads the block's information.
class Example
{
    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 3999;
        SxSys.init(port, false);

        SxInfSys sys = SxSys.getInf();
        Console.WriteLine("version {0}, path {1}, layer {2}, pen color {3} style {4} width {5}",
            sys.version, sys.path, sys.active_layer, sys.pen_color, sys.pen_style, sys.pen_width);

        SxEntSeg line = SxEntSeg.createLine3D(new SxPos(0, 0, 0), new SxPos(100, 50, 25));
        SxEntSeg block = SxEntSeg.createBlock3D(new SxPos(10, 20, 30), 40, 50, 60, 0, 0, 0);
        Console.WriteLine("line type {0}, block type {1}", line.Type, block.Type);

        SxInfEnt inf = block.getInf();
        Console.WriteLine("block info: layer {0}, type {1}, visible {2}, dim {3}",
            inf.layer, inf.type, inf.visi, inf.dim);
    }
}
