#:project ../src/FileRouteClient.csproj
using System;
using FileRouteClient;

// Reads one event a line: a UTC time is a failure at that time, "ok" is a success.
var notice = new OutageNotice();
string? line;
while ((line = Console.ReadLine()) != null)
{
    line = line.Trim();
    bool ok = line == "ok";
    // Any line other than "ok" must parse as a time, or Parse throws and the loop ends.
    bool answer = ok ? notice.Succeeded() : notice.Failed(DateTimeOffset.Parse(line).UtcDateTime);
    Console.WriteLine(line + " -> " + (!answer ? "quiet" : ok ? "over" : "notice"));
}
