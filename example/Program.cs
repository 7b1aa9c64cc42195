// The host's part: runs the shop scene from commands typed on standard input, one a line, and
// prints one status line after each.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        var shop = new Shop(args.Length > 0 ? args[0] : null);
        string line;
        while (!Host.quitRequested && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.Length > 0 ? words[0] : "")
            {
                case "wait":
                    for (int i = int.Parse(words[1]); i > 0; i--) shop.Step();
                    break;
                case "click":
                case "rclick":
                    Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                    Input.PressMouseButton(words[0] == "click" ? 0 : 1);
                    shop.Step();
                    break;
                case "interact":
                    Input.PressButton("Interact");
                    shop.Step();
                    break;
                case "axis":
                    // Axis names such as "Mouse ScrollWheel" hold a space; the value comes last.
                    Input.SetAxis(string.Join(" ", words[1..^1]), float.Parse(words[^1]));
                    shop.Step();
                    break;
                case "press":
                    shop.Press(words[1]);
                    shop.Step();
                    break;
                default:
                    Console.WriteLine("commands: wait N, click X Y, rclick X Y, interact, axis NAME VALUE, press accept|reward|quit|menu");
                    continue;
            }
            Console.WriteLine(shop.Status());
        }
    }
}
