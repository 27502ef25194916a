// The start: builds the room, runs one frame for each line of standard input and prints each
// line of the screen that the frame changed.
using System;

var room = new Room();
string[] shown = new string[0];
string line;
while ((line = Console.ReadLine()) != null)
{
    room.Frame(line);
    string[] screen = room.Screen();
    for (int i = 0; i < screen.Length; i++)
    {
        if (i >= shown.Length || screen[i] != shown[i])
        {
            Console.WriteLine(screen[i]);
        }
    }
    shown = screen;
}
