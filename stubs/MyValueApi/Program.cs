// Small working replacement of the MyValue loyalty web API, which can't be had here: members held in memory, reached
// at the URLs that ext.GalroNixSetup holds, with only what GalroNixDataService calls. Every call is signed as
// GalroNixDataService.CreateSign signs it: SHA-256 (lowercase hex) of the client id, the client secret and the call's
// fields in their fixed order. Points: an earn gives one point per 10,000 of amount; a return takes back the points of
// the earn it names. Errors answer an error status with {"detail": "..."}.
namespace MyValueApi
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.Json;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Http;
    using Microsoft.Extensions.Configuration;

    public static class MyValueServer
    {
        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        /// <summary>Builds the server from its settings (appsettings.json, then the command line: --Urls, --MyValue:ClientId, ...).</summary>
        public static WebApplication Build(string[] args)
        {
            var app = WebApplication.CreateBuilder(args).Build();
            var members = new Members(app.Configuration["MyValue:ClientId"], app.Configuration["MyValue:ClientSecret"]);

            // GET /users?filterType={0}&value={1}&clientID={2}&sign={3}
            app.MapGet("/users", (string filterType, string value, string clientID, string sign) =>
                members.Check(clientID, sign, filterType, value) ?? members.Find(filterType, value));
            app.MapPost("/members", (JsonElement body) =>
                members.Check(Text(body, "clientID"), Text(body, "sign"), "", "", Text(body, "email"), Text(body, "mobilePhoneNumber"), Text(body, "fullName"))
                ?? members.Create(Text(body, "email"), Text(body, "mobilePhoneNumber"), Text(body, "fullName")));
            app.MapPost("/points/earn", (JsonElement body) =>
                members.Check(Text(body, "clientID"), Text(body, "sign"), "", "", "", "", "", "", "", Text(body, "amount"), Text(body, "referenceNo"),
                    Text(body, "exchangeRate"), Text(body, "outletID"))
                ?? members.Earn(Text(body, "valueID"), Convert.ToInt64(Text(body, "amount")), Text(body, "referenceNo")));
            app.MapPost("/points/return", (JsonElement body) =>
                members.Check(Text(body, "clientID"), Text(body, "sign"), "", "", "", "", "", "", "", Text(body, "amount"), Text(body, "referenceNo"),
                    Text(body, "exchangeRate"), Text(body, "outletID"), Text(body, "adjustedReferenceNo"), Text(body, "adjustmentType"))
                ?? members.Return(Text(body, "valueID"), Text(body, "adjustedReferenceNo")));
            return app;
        }

        private static string Text(JsonElement body, string name)
        {
            if (!body.TryGetProperty(name, out JsonElement value) || value.ValueKind == JsonValueKind.Null)
            {
                return "";
            }

            return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
        }

        private sealed class Member
        {
            public string ValueId;
            public string FullName;
            public string Email;
            public string Phone;
            public int Point;

            public object Answer(int point)
            {
                int space = this.FullName.IndexOf(' ');
                return new
                {
                    id = this.ValueId,
                    valueID = this.ValueId,
                    kgValueID = this.ValueId,
                    firstName = space < 0 ? this.FullName : this.FullName.Substring(0, space),
                    lastName = space < 0 ? "" : this.FullName.Substring(space + 1),
                    email = this.Email,
                    phone = this.Phone,
                    mobilePhone = this.Phone,
                    address = "",
                    point,
                };
            }
        }

        private sealed class Members
        {
            private readonly string clientId;
            private readonly string clientSecret;
            private readonly List<Member> members = new List<Member>();
            private readonly Dictionary<string, int> earnedPoints = new Dictionary<string, int>();
            private int lastValueId = 100000;

            public Members(string clientId, string clientSecret)
            {
                this.clientId = clientId;
                this.clientSecret = clientSecret;
            }

            /// <summary>Null when the client and its sign over these fields are right, else the error to answer.</summary>
            public IResult Check(string clientID, string sign, params string[] fields)
            {
                if (clientID != this.clientId)
                {
                    return Error(StatusCodes.Status401Unauthorized, "Unknown client.");
                }

                byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(this.clientId + this.clientSecret + string.Concat(fields)));
                return sign == Convert.ToHexString(hash).ToLowerInvariant() ? null : Error(StatusCodes.Status401Unauthorized, "Invalid sign.");
            }

            public IResult Find(string filterType, string value)
            {
                lock (this.members)
                {
                    Func<Member, string> field = filterType switch
                    {
                        "email" => member => member.Email,
                        "phone" => member => member.Phone,
                        _ => member => member.ValueId,
                    };
                    var member = this.members.FirstOrDefault(m => string.Equals(field(m), value, StringComparison.OrdinalIgnoreCase));
                    return member == null ? Error(StatusCodes.Status404NotFound, "Member not found.") : Results.Ok(member.Answer(member.Point));
                }
            }

            public IResult Create(string email, string phone, string fullName)
            {
                lock (this.members)
                {
                    if (this.members.Any(m => string.Equals(m.Email, email, StringComparison.OrdinalIgnoreCase)))
                    {
                        return Error(StatusCodes.Status409Conflict, "Email " + email + " is already registered.");
                    }

                    var member = new Member { ValueId = "MV" + ++this.lastValueId, FullName = fullName, Email = email, Phone = phone };
                    this.members.Add(member);
                    return Results.Ok(member.Answer(0));
                }
            }

            public IResult Earn(string valueId, long amount, string referenceNo)
            {
                lock (this.members)
                {
                    var member = this.members.FirstOrDefault(m => m.ValueId == valueId);
                    if (member == null)
                    {
                        return Error(StatusCodes.Status404NotFound, "Member not found.");
                    }

                    int point = (int)(amount / 10000);
                    member.Point += point;
                    this.earnedPoints[referenceNo] = point;
                    return Results.Ok(member.Answer(point));
                }
            }

            public IResult Return(string valueId, string adjustedReferenceNo)
            {
                lock (this.members)
                {
                    var member = this.members.FirstOrDefault(m => m.ValueId == valueId);
                    if (member == null)
                    {
                        return Error(StatusCodes.Status404NotFound, "Member not found.");
                    }

                    if (!this.earnedPoints.Remove(adjustedReferenceNo, out int point))
                    {
                        return Error(StatusCodes.Status404NotFound, "No earn " + adjustedReferenceNo + " to return.");
                    }

                    member.Point -= point;
                    return Results.Ok(member.Answer(point));
                }
            }

            private static IResult Error(int status, string detail)
            {
                return Results.Json(new { detail }, statusCode: status);
            }
        }
    }
}
