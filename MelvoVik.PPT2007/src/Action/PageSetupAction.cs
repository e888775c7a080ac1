/*
 * Reads and compares the presentation's page setup. Get serializes the requested properties of the
 * PageSetup object to JSON. Check rebuilds the stored JSON and compares it with the current page
 * setup through BaseAction.Check.
 */
using System;
using MelvoVik.OfficeInterop;
using MelvoVik.CheckModel;
using Newtonsoft.Json;
using MelvoVik.PPT2007;

namespace MelvoVik.PPT2007.Action
{
    public class PageSetupAction : IPPTAction
    {

        public static string[] Parameters() { return Params; }
        /// <summary>
        /// No parameters, because the page setup belongs to the whole presentation and needs no
        /// slide or index.
        /// </summary>
        private static string[] Params = new string[] { };

        public static Type TargetObject(ActionParam _param)
        {
            return typeof(PageSetup);
        }

        public string Get(PowerPoint _instance, string _json_in_param, string _json_in_data)
        {
            // PARAMETERS
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;

            // DATA
            ActionData[] jGetData = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);
            // Only each entry's Property value is kept, and non-string values become null through
            // the as cast.
            string[] properties = Array.ConvertAll<object, string>(jGetData.Pluck<ActionData>("Property"), (obj) => { return obj as string; });

            // RETURN DATA
            PageSetup ps = _instance.PageSetup;
            return ps.Serialize(properties);
        }

        public string Run(PowerPoint _instance, string _json_in_param, string _json_in_data) { return null; }

        public bool Check(PowerPoint _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result)
        {
            _json_out_result = null;
            // PARAMETERS
            ActionParam param = JsonConvert.DeserializeObject<ActionParam>(_json_in_param);
            param.Instance = _instance;

            // DATA
            ActionData[] jCheckData = JsonConvert.DeserializeObject<ActionData[]>(_json_in_data);

            PageSetup sourcePs = Jsonable.CreateFrom(_json_in_answer) as PageSetup;
            PageSetup ps = _instance.PageSetup;

            CheckList cl = null;
            bool bCheck = BaseAction.Check("페이지 설정", sourcePs, ps, jCheckData, ref cl);
            // The result JSON is produced only when the comparison recorded entries; otherwise the
            // out parameter stays null.
            if (cl.HasData) _json_out_result = JsonConvert.SerializeObject(cl, Formatting.Indented);

            return bCheck;
        }
    }
}
