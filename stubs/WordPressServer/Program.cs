// Stand-in for the shop's WordPress site, a sign-in service: only its JWT plugin's token request,
// on loopback, for the users named on the command line as name:password.
//   dotnet run --project stubs/WordPressServer -- http://127.0.0.1:8080/ alice:secret bob:other
using System.Net;
using System.Security.Cryptography;
using System.Text.Json;
using System.Web;

var prefix = new Uri(args[0]);
if (!prefix.IsLoopback)
{
    Console.Error.WriteLine("The stand-in listens on loopback only, not on " + prefix);
    return 1;
}
var users = args.Skip(1).Select(user => user.Split(':', 2)).ToDictionary(user => user[0], user => user[1]);
var listener = new HttpListener();
listener.Prefixes.Add(prefix.ToString());
listener.Start();
Console.WriteLine("WordPress sign-in stand-in listening on " + prefix);

while (true)
{
    var context = listener.GetContext();
    var request = context.Request;
    var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
    var username = form["username"] ?? "";
    var signedIn = request.HttpMethod == "POST"
        && request.Url!.AbsolutePath == prefix.AbsolutePath + "wp-json/jwt-auth/v1/token"
        && users.TryGetValue(username, out var password) && password == form["password"];
    object answer = signedIn
        ? new { token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32)), user_display_name = username }
        : new { code = "jwt_auth_failed", message = "Wrong username or password." };
    context.Response.StatusCode = signedIn ? 200 : 403;
    context.Response.ContentType = "application/json";
    JsonSerializer.Serialize(context.Response.OutputStream, answer);
    context.Response.Close();
    Console.WriteLine(request.HttpMethod + " " + request.Url.AbsolutePath + " " + username + ": " + context.Response.StatusCode);
}
