using System;

namespace Toolbox.General.ExtraAction
{
    [Serializable]
    public class ExtraActionResult
    {
        /// <summary>
        /// One shared instance. Result has a public setter, so changing it here changes it for
        /// every holder. By the documented codes, 0 means cancel.
        /// </summary>
        public static readonly ExtraActionResult EmptyResult = new ExtraActionResult("", "", 0);

        private readonly string _explainer;

        private readonly string _payload;

        /// <summary>
        /// The only mutable field.
        /// </summary>
        private int _result;

        /// <summary>
        /// Выполнение внешнего действия с задным смловом
        /// </summary>
        /// <param name="explainer">что делает (текст)</param>
        /// <param name="payload">входящие данные/пароль/секркетное слово.</param>
        /// <param name="result">результат. 0-отмена, 1-значит, успешно</param>
        public ExtraActionResult(string explainer, string payload, int result)
        {
            _explainer = explainer;
            _payload = payload;
            _result = result;
        }

        public string Explainer
        {
            get { return _explainer; }
        }

        /// <summary>
        /// Ожидается, что тут храниться код.
        /// </summary>
        public int Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public string Payload
        {
            get { return _payload; }
        }
    }
}
