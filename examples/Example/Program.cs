using System;
using TalraDor.Linq;

var scores = new[] { 42, 7, 93, 18, 65, 71, 30 };

// The three best scores above 20, as a new array.
var best = scores.Where(x => x > 20).OrderBy((x, y) => y.CompareTo(x)).Take(3).ToArray();
Console.WriteLine("best three above 20: " + string.Join(", ", best));

// A context value reaches the delegate without a closure.
var bonus = 5;
Console.WriteLine("sum with a bonus of " + bonus + " each: " + scores.Sum(bonus, (b, x) => x + b));
Console.WriteLine("highest below 70: " + scores.Max(70, (limit, x) => x < limit ? x : int.MinValue));
