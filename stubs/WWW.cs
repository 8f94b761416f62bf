// Stand-in for Unity's WWW and WWWForm: a real HTTP GET, or a POST of the form's fields, sent
// through System.Net.Http, which honours the machine's proxy settings.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    public class WWW
    {
        readonly Task request;
        string reply = "", failure;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form) { request = Send(url, form); }

        public bool isDone { get { return request.IsCompleted; } }
        public string text { get { return isDone ? reply : ""; } }
        public string error { get { return isDone ? failure : null; } }

        async Task Send(string url, WWWForm form)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                using (HttpResponseMessage response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields)))
                {
                    reply = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
        }
    }
}
