namespace MelvoVik.Excel2007.Action
{
    /// <summary>
    /// One action kind of the Excel grader, found by name in Excel.GetAction.
    /// </summary>
    interface IExcelAction
    {
        string Get(Excel _instance, string _json_in_param, string _json_in_data);
        string Run(Excel _instance, string _json_in_param, string _json_in_data);
        /// <summary>
        /// The out result must be assigned on every path that returns normally.
        /// </summary>
        bool Check(Excel _instance, string _json_in_param, string _json_in_data, string _json_in_answer, out string _json_out_result);
    }
}
