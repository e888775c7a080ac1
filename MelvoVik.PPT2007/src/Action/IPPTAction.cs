/*
 * Declares an action contract whose three methods take a PowerPoint instance and two JSON strings;
 * Check also takes an answer and returns a bool plus an output string.
 */
using Newtonsoft.Json.Linq;
using System;

namespace MelvoVik.PPT2007.Action
{
    interface IPPTAction
    {
        string Get(PowerPoint _instance, string _json_in_param, string _json_in_data);
        string Run(PowerPoint _instance, string _json_in_param, string _json_in_data);
        bool Check(PowerPoint _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result);
    }
}
