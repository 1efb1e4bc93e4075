// Stand-in for the Facebook SDK's Graph API call (FB.API, FBResult, Facebook.HttpMethod), which
// can't be reached here: "/me/scores/" keeps the score last posted (form field "score") and a GET
// answers it as {"data":[{"score":N}]}, or {"data":[]} when none was posted. When error is set,
// which only a test does, every call answers that Error.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook {
	public enum HttpMethod { GET, POST }
}

public class FBResult {
	public string Error;
	public string Text;
}

public static class FB {
	public static string error;
	public static string score;

	public static void API(string query, Facebook.HttpMethod method, Action<FBResult> callback, Dictionary<string, string> formData = null) {
		Debug.Log("[facebook] " + method + " " + query);
		FBResult result = new FBResult();
		if (error != null) {
			result.Error = error;
		} else if (method == Facebook.HttpMethod.POST) {
			score = formData["score"];
			result.Text = "true";
		} else {
			result.Text = score == null ? "{\"data\":[]}" : "{\"data\":[{\"score\":" + score + "}]}";
		}
		callback(result);
	}
}
