/*
 * Builds key boxes from the first argument's UTF-8 bytes, then prints eight values from the first
 * and last boxes.
 */
#:project src/Salt.csproj
using System.Text;
using PELBEZA.NASCCL;

// Running with no argument throws IndexOutOfRangeException.
var boxes = HardcodedSaltValues.BuildKeyBoxes(Encoding.UTF8.GetBytes(args[0]));
foreach (var box in new[] { 0, HardcodedSaltValues.BoxCount - 1 })
    Console.WriteLine($"box {box}: {string.Join(" ", Enumerable.Range(0, 8).Select(v => boxes[box, v]))}");
