using System;

// Loads the main menu, then takes typed lines until the input ends (see README.md).
scene_builder.start();
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        scene_builder.run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine(e.Message);
    }
}
