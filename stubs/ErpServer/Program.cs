// Stand-in for the ERP server that the mobile client (DalroVo) talks to, which cannot be had
// here. It answers every endpoint the app calls (shared/gaps/jobs.md, B.3) from the JSON files
// under Data/, building each reply with the classes of 001, 002 and 005 and writing it with
// Newtonsoft.Json and UIObjectModelItemBase.StandartJsonConverter, as the client reads it.
// Start: dotnet run --project stubs/ErpServer -- --urls http://127.0.0.1:5080
using BrimeVex.SolvaNor.BusinessEntities.Request;
using BrimeVex.SolvaNor.BusinessEntities.Request.Service;
using CYSANOR.PortableCore.ResponseEntities;
using ErpServer;
using Microsoft.Extensions.FileProviders;

WebApplication app = WebApplication.CreateBuilder(args).Build();
Server erp = new Server(Path.Combine(AppContext.BaseDirectory, "Data"), app.Configuration);
SemaphoreSlim oneAtATime = new SemaphoreSlim(1);
string[] withoutToken = { "/mobile-server-connect", "/mobile-login", "/mobile-forgot-password", "/mobile-register-external-user-type2-part1", "/mobile-register-external-user-type2-part2", "/mobile-register-external-user-type2-part3", "/mobile-register-external-user-type2-part4" };
string[] getOrPost = { "GET", "POST" };

// Images and other files the client loads without headers (logo, icons), served before routing
// so that the catch-all route below does not take them.
app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(Path.Combine(erp.DataFolder, "assets")), RequestPath = "/assets" });
app.UseRouting();

// One request at a time; every call after the server connect needs an app of the minimum
// version, and every call but those before login needs a valid token.
app.Use(async (ctx, next) =>
{
    await oneAtATime.WaitAsync();
    try
    {
        string path = ctx.Request.Path.Value ?? "";
        IResult oldVersion = path == "/mobile-server-connect" ? null : erp.CheckVersion(ctx);
        if (oldVersion != null)
        {
            await oldVersion.ExecuteAsync(ctx);
            return;
        }
        string failure = withoutToken.Contains(path, StringComparer.OrdinalIgnoreCase) ? null : erp.CheckToken(ctx);
        if (failure != null)
        {
            await Results.Text(failure, "text/plain", statusCode: 401).ExecuteAsync(ctx);
            return;
        }
        await next();
    }
    finally
    {
        oneAtATime.Release();
    }
});

// A POST with a JSON body of T.
void Post<T>(string path, Func<HttpContext, T, IResult> answer) where T : new()
{
    Func<HttpContext, Task<IResult>> handler = async ctx => answer(ctx, await Server.ReadJson<T>(ctx.Request));
    app.MapPost(path, handler);
}

app.MapPost("/mobile-server-connect", erp.ServerConnect);
Post<LoginRequest>("/mobile-login", erp.Login);
Post<LoginRequest>("/mobile-register-external-user-type2-part{part:int}", (ctx, request) => erp.Register(int.Parse((string)ctx.Request.RouteValues["part"]), request));
Post<ForgotPasswordRequest>("/mobile-forgot-password", erp.ForgotPassword);
Post<RequestEntityBase>("/logout", erp.Logout);
Post<RequestEntityBase>("/mobile-menu", erp.Menu);
Post<FillListFieldRequest>("/common/fill-list-field", erp.FillList);
Post<AutoCompleteRequest>("/common/autocomplete", erp.AutoComplete);
Post<LocationUpdateRequest>("/common/set-user-location", erp.SetLocation);
Post<RegisterPushNotificationTokenRequest>("/mobile-register-push-notification-token", erp.RegisterPushToken);
Post<RawPrintContentRequest>("/mobile-get-raw-print-content", erp.RawPrintContent);
Post<SYUrunBilgisiRequest>("/urun-bilgisi-depo-stok-getir", erp.ProductInfo);
Post<SYUrunUygunFirmaKoduRequest>("/urun-uygun-firma-kodu-getir", erp.CompanyCode);
app.MapGet("/get-next-mobile-app-splash-notification", erp.NextSplash);
app.MapGet("/complex-types/file-upload/download/{name}", erp.Download);
app.MapMethods("/terminal-sub-user-logout", getOrPost, erp.WorkerLogout);
app.MapMethods("/terminal-change-sub-user/{area}/{areaType}", getOrPost, erp.ChangeWorker);
app.MapMethods("/modal/core-data-source-detail/{id}/{parent?}", getOrPost, erp.DataSourceDetail);
app.Map("/{**path}", (Func<HttpContext, Task<IResult>>)erp.Handle);

app.Run();
