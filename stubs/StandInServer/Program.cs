/*
 * Stand-in server, not the real services: it plays the token service (password grant) and the
 * beneficiary backend API that FinalBeneficiaryLoader talks to, on one address, keeping everything
 * in memory until it stops. Only the user name and password it was started with can sign in:
 *   dotnet run --project stubs/StandInServer -- --urls http://localhost:5000 --User demo --Password demo
 */
using System.Text.Json.Nodes;

var app = WebApplication.Create(args);
var user = app.Configuration["User"];
var password = app.Configuration["Password"];
var tokens = new HashSet<string>();
// Legal entities by name: their id and the names of their final beneficiaries.
var legalEntities = new Dictionary<string, (string Id, HashSet<string> FinalBeneficiaries)>();

bool Authorized(HttpRequest request)
{
    var header = request.Headers.Authorization.ToString();
    lock (tokens) return header.StartsWith("Bearer ") && tokens.Contains(header.Substring("Bearer ".Length));
}

// A complete final beneficiary goes by its name, a simple one by its entity's complete name.
string? FinalBeneficiaryName(JsonNode? finalBeneficiary) =>
    (string?)finalBeneficiary?["name"] ?? (string?)finalBeneficiary?["entityCompleteName"];

app.MapPost("/securitytokenservice/connect/token", async (HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    if (user == null || form["grant_type"] != "password" || form["username"] != user || form["password"] != password)
    {
        return Results.Json(new { error = "invalid_grant" }, statusCode: 400);
    }
    var token = Guid.NewGuid().ToString("N");
    lock (tokens) tokens.Add(token);
    return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = 3600 });
});

app.MapPost("/api/legalEntity", async (HttpRequest request) =>
{
    if (!Authorized(request)) return Results.Unauthorized();
    var body = await JsonNode.ParseAsync(request.Body);
    var name = (string?)body?["legalEntity"]?["name"] ?? "";
    lock (legalEntities)
    {
        if (legalEntities.TryGetValue(name, out var existing))
        {
            return Results.Text(existing.Id, statusCode: 400);
        }
        var id = (legalEntities.Count + 1).ToString();
        var finalBeneficiaries = (body?["finalBeneficiaries"]?.AsArray() ?? new JsonArray()).Select(FinalBeneficiaryName).OfType<string>();
        legalEntities[name] = (id, new HashSet<string>(finalBeneficiaries));
        return Results.Text(id);
    }
});

app.MapPost("/api/legalEntity/final-beneficiary", async (HttpRequest request) =>
{
    if (!Authorized(request)) return Results.Unauthorized();
    var body = await JsonNode.ParseAsync(request.Body);
    var id = (string?)body?["legalEntityId"];
    var name = FinalBeneficiaryName(body?["finalBeneficiary"]) ?? "";
    lock (legalEntities)
    {
        var legalEntity = legalEntities.Values.FirstOrDefault(le => le.Id == id);
        if (legalEntity.FinalBeneficiaries == null) return Results.NotFound();
        return legalEntity.FinalBeneficiaries.Add(name) ? Results.Ok() : Results.StatusCode(500);
    }
});

app.Run();
