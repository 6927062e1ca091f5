// Stand-in of the commerce host program (its HTTP server and runtime), which can't be had here: it builds the
// commerce runtime stand-in over the extension assembly and serves every controller as the host does, POST (GET where
// the method says HttpGet) /Commerce/{RoutePrefix}/{method}, /Commerce/{method} for a controller with no prefix.
// Parameters bind by name from the JSON body (the query string for GET); the result goes back as JSON. The host's own
// requests are sent by POST /Runtime/{request type name} with the request as JSON. The head office answers from the
// JSON data file that the settings name.
namespace CommerceScaleUnit
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using AlnoZa.CommerceRuntime;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Http;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Dynamics.Commerce.Runtime;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;
    using Microsoft.Dynamics.Commerce.Runtime.Hosting.Contracts;
    using Microsoft.Dynamics.Commerce.Runtime.Messages;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public static class Host
    {
        private static readonly JsonSerializer Json = JsonSerializer.Create(new JsonSerializerSettings { Converters = { new EntityConverter() } });

        public static void Main(string[] args)
        {
            var app = WebApplication.CreateBuilder(args).Build();
            var configuration = new CommerceRuntimeConfiguration();
            app.Configuration.GetSection("CommerceRuntime").Bind(configuration);
            LoadHeadOfficeAnswers(Path.Combine(app.Environment.ContentRootPath, app.Configuration["HeadOfficeAnswers"]), configuration);
            Assembly extension = typeof(AlnoZaController).Assembly;
            var runtime = CommerceRuntime.Create(configuration, extension);

            foreach (Type controller in extension.GetTypes().Where(type => typeof(IController).IsAssignableFrom(type) && !type.IsAbstract))
            {
                string prefix = controller.GetCustomAttribute<RoutePrefixAttribute>()?.Prefix;
                foreach (MethodInfo method in controller.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    bool get = method.GetCustomAttribute<HttpGetAttribute>() != null;
                    string route = "/Commerce/" + (prefix == null ? string.Empty : prefix + "/") + method.Name;
                    app.MapMethods(route, new[] { get ? "GET" : "POST" }, async (HttpContext http) =>
                    {
                        JObject values = get ? new JObject(http.Request.Query.Select(pair => new JProperty(pair.Key, pair.Value.ToString()))) : await ReadBody(http);
                        object[] arguments = method.GetParameters().Select(parameter => parameter.ParameterType == typeof(IEndpointContext)
                            ? runtime.CreateRequestContext()
                            : Bind(values, parameter)).ToArray();
                        return await Answer(() => (Task)method.Invoke(Activator.CreateInstance(controller), arguments));
                    });
                }
            }

            app.MapPost("/Runtime/{requestType}", async (HttpContext http, string requestType) =>
            {
                Type type = typeof(Request).Assembly.GetTypes().FirstOrDefault(candidate => candidate.Name == requestType && typeof(Request).IsAssignableFrom(candidate));
                if (type == null)
                {
                    return Results.Json(new { message = "Unknown request type " + requestType + "." }, statusCode: StatusCodes.Status404NotFound);
                }

                var request = (Request)(await ReadBody(http)).ToObject(type, Json);
                return await Answer(() => runtime.CreateRequestContext().ExecuteAsync<Response>(request));
            });

            app.Run();
        }

        private static void LoadHeadOfficeAnswers(string path, CommerceRuntimeConfiguration configuration)
        {
            foreach (var entries in JArray.Parse(File.ReadAllText(path)).GroupBy(entry => (string)entry["method"]))
            {
                configuration.RealtimeAnswers[entries.Key] = arguments =>
                {
                    var entry = entries.FirstOrDefault(candidate => candidate["arguments"] == null
                        || candidate["arguments"].Select(value => (string)value).SequenceEqual(arguments.Select(Convert.ToString)));
                    if (entry == null)
                    {
                        throw new InvalidOperationException("The head office has no answer for " + entries.Key + "(" + string.Join(", ", arguments) + ").");
                    }

                    return entry["result"].Select(value => ((JValue)value).Value).ToArray();
                };
            }
        }

        private static async Task<JObject> ReadBody(HttpContext http)
        {
            string body = await new StreamReader(http.Request.Body).ReadToEndAsync();
            return string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
        }

        private static object Bind(JObject values, ParameterInfo parameter)
        {
            JToken value = values.GetValue(parameter.Name, StringComparison.OrdinalIgnoreCase);
            if (value != null)
            {
                return value.ToObject(parameter.ParameterType, Json);
            }

            if (parameter.HasDefaultValue)
            {
                return parameter.DefaultValue;
            }

            return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
        }

        private static async Task<IResult> Answer(Func<Task> call)
        {
            try
            {
                Task task = call();
                await task;
                object result = task.GetType().GetProperty("Result")?.GetValue(task);
                return Results.Text(JsonConvert.SerializeObject(result, Formatting.Indented, new EntityConverter()), "application/json");
            }
            catch (Exception exception)
            {
                while ((exception is TargetInvocationException || exception is AggregateException) && exception.InnerException != null)
                {
                    exception = exception.InnerException;
                }

                return Results.Json(new { message = exception.Message }, statusCode: StatusCodes.Status500InternalServerError);
            }
        }

        /// <summary>Writes an entity as the values it holds, with the members of the runtime's own entities.</summary>
        private sealed class EntityConverter : JsonConverter
        {
            public override bool CanRead
            {
                get { return false; }
            }

            public override bool CanConvert(Type objectType)
            {
                return typeof(CommerceEntity).IsAssignableFrom(objectType);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                var entity = (CommerceEntity)value;
                var values = new Dictionary<string, object>(entity.Values, StringComparer.OrdinalIgnoreCase);
                foreach (PropertyInfo property in value.GetType().GetProperties())
                {
                    if (property.DeclaringType.Assembly == typeof(CommerceEntity).Assembly && property.DeclaringType != typeof(CommerceEntity)
                        && property.GetGetMethod() != null && property.GetSetMethod() != null && !values.ContainsKey(property.Name))
                    {
                        values[property.Name] = property.GetValue(value);
                    }
                }

                serializer.Serialize(writer, values);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }
    }
}
