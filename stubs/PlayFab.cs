// Stand-in for the PlayFab game server and its client SDK, not a rebuild of it. The "server" is
// the folder named by PLAYFAB_STANDIN_DIR: login succeeds when it exists, and a cloud script
// answers with the JSON of <folder>/<FunctionName>.json. Without the folder or the file the
// call goes to the error callback. Answers arrive on the next frame. JSON work is handed on to
// Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId;
    }

    public class PlayFabError
    {
        public string ErrorMessage;
    }

    public static class PlayFabClientAPI
    {
        static readonly HashSet<string> accounts = new HashSet<string>();

        static string Server()
        {
            string dir = Environment.GetEnvironmentVariable("PLAYFAB_STANDIN_DIR");
            return !string.IsNullOrEmpty(dir) && Directory.Exists(dir) ? dir : null;
        }

        static void Answer(Action<PlayFabError> errorCallback, Func<string, bool> answer)
        {
            string server = Server();
            Engine.Later(() =>
            {
                if (server == null || !answer(server)) errorCallback(new PlayFabError { ErrorMessage = server == null ? "Cannot reach the server" : "Not found" });
            });
        }

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Answer(errorCallback, server =>
            {
                // CreateAccount and TitleId are ignored, so any custom ID logs in here; the real
                // service answers an unknown ID with an error when CreateAccount is false.
                string id = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(request.CustomId))).Substring(0, 16);
                resultCallback(new LoginResult { PlayFabId = id, NewlyCreated = accounts.Add(request.CustomId) });
                return true;
            });
        }

        public static void ExecuteCloudScript(ExecuteCloudScriptRequest request, Action<ExecuteCloudScriptResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Answer(errorCallback, server =>
            {
                string file = Path.Combine(server, request.FunctionName + ".json");
                if (!File.Exists(file)) return false;
                // FunctionParameter is ignored here, while the real call hands it to the cloud
                // script.
                resultCallback(new ExecuteCloudScriptResult { FunctionName = request.FunctionName, FunctionResult = Json.JsonObject.From(JToken.Parse(File.ReadAllText(file))) });
                return true;
            });
        }

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Answer(errorCallback, server =>
            {
                resultCallback(new UpdateUserTitleDisplayNameResult { DisplayName = request.DisplayName });
                return true;
            });
        }
    }

    public static class SimpleJson
    {
        public static string SerializeObject(object json) { return JsonConvert.SerializeObject(json); }
        /// <summary>
        /// The strategy argument is ignored and Newtonsoft's defaults apply.
        /// </summary>
        public static T DeserializeObject<T>(string json, object jsonSerializerStrategy) { return JsonConvert.DeserializeObject<T>(json); }
    }
}

namespace PlayFab.Json
{
    /// <summary>A JSON object as a string-keyed dictionary; ToString gives its JSON.</summary>
    public class JsonObject : Dictionary<string, object>
    {
        internal static object From(JToken token)
        {
            if (token is JObject o)
            {
                var result = new JsonObject();
                foreach (var p in o.Properties()) result[p.Name] = From(p.Value);
                return result;
            }
            return token is JArray a ? a.Select(From).ToList() : ((JValue)token).Value;
        }

        public override string ToString() { return JsonConvert.SerializeObject(this); }
    }
}

namespace PlayFab.Internal
{
    public static class PlayFabUtil
    {
        public static readonly object ApiSerializerStrategy = new object();
    }
}

namespace PlayFab.ClientModels
{
    public class LoginWithCustomIDRequest
    {
        public string TitleId;
        public bool? CreateAccount;
        public string CustomId;
    }

    public class LoginResult
    {
        public string PlayFabId;
        public bool NewlyCreated;
    }

    public class ExecuteCloudScriptRequest
    {
        public string FunctionName;
        public object FunctionParameter;
        public bool? GeneratePlayStreamEvent;
    }

    public class ExecuteCloudScriptResult
    {
        public string FunctionName;
        public object FunctionResult;
    }

    public class UpdateUserTitleDisplayNameRequest
    {
        public string DisplayName;
    }

    public class UpdateUserTitleDisplayNameResult
    {
        public string DisplayName;
    }
}
