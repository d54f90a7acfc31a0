// Does the Unity player's part: starts the bridge as the game's first call does, then runs each line of
// standard input: "tap X Y", "wait S", or "Name word..." for a public method of Evledex4Unity or AdVedioCallBack.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

const float frame = 1f / 30;
// Invariant culture makes "0.5" parse the same on any host, in tap, wait and Convert.ChangeType.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var bridge = Evledex4Unity.Instance;
string line;
while ((line = Console.ReadLine()) != null)
{
    // A quoted run stays one word with its quotes: Toast "a b" gives Toast and "a b".
    var words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value).ToArray();
    if (words.Length == 3 && words[0] == "tap" && float.TryParse(words[1], out var x) && float.TryParse(words[2], out var y))
    {
        // The touch lasts this one frame; RunFrame clears it after LateUpdate.
        Input.SetTouch(x, y);
        MonoBehaviour.RunFrame(frame);
    }
    else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out var seconds))
    {
        // Rounded up to whole frames: wait 0.05 runs 2.
        for (float t = 0; t < seconds; t += frame)
            MonoBehaviour.RunFrame(frame);
    }
    else if (words.Length > 0)
        Call(words[0], words.Skip(1).ToArray());
}

// Calls the first fitting method; where overloads fit, the one with the fewest string parameters.
void Call(string name, string[] args)
{
    foreach (object target in new object[] { bridge, AdVedioCallBack.Instance })
    {
        // A word that fails to parse gives null and drops that overload. Among the rest, typed
        // parses win: Pay 3 calls Pay(int), Pay "3" calls Pay(string).
        var fit = target.GetType().GetMethods()
            .Where(m => m.Name == name && m.GetParameters().Length == args.Length)
            .Select(m => (method: m, values: m.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray()))
            .Where(f => !f.values.Contains(null))
            .OrderBy(f => f.values.Count(v => v is string))
            .FirstOrDefault();
        if (fit.method == null)
            continue;
        // An exception from the called method ends the program.
        var result = fit.method.Invoke(target, fit.values);
        if (fit.method.ReturnType != typeof(void))
            Console.WriteLine(result);
        return;
    }
    Console.WriteLine("No public method " + name + " takes " + args.Length + " argument(s) like: " + string.Join(" ", args));
}

// A word as the parameter's type, or null where it is not one; a word in double quotes is a string only.
static object Parse(string word, Type type)
{
    if (word.StartsWith('"'))
        return type.IsAssignableFrom(typeof(string)) ? word.Trim('"') : null;
    // This also matches object parameters.
    if (type.IsAssignableFrom(typeof(string)))
        return word;
    if (type == typeof(GameObject))
        return GameObject.Find(word);
    if (type.IsEnum)
        return Enum.TryParse(type, word, out var value) ? value : null;
    try
    {
        return Convert.ChangeType(word, type);
    }
    catch (Exception)
    {
        return null;
    }
}
