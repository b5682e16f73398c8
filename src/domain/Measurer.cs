/*
 * Holds a measurer's ID, name, romanized name, vehicle number and roll-call officer, with static
 * per-field validators that each return a Japanese error message or null when the value passes.
 * Validate runs those validators in field order and reports only the first failure. The public
 * constructor zero-pads numeric IDs to eight digits, while EmptyMeasurer keeps the ID as given.
 * Equality and hashing use Id alone.
 */
using ZALNODOR.src.extention;

namespace ZALNODOR.src.domain
{
    public class Measurer : SearchIndexHolder
    {
        /// <summary>
        /// Five column labels, in the same order as the five data members declared below.
        /// </summary>
        public static readonly string[] csvHeaders = { "測定者ID", "測定者", "測定者（ローマ字）", "車両番号", "点呼執行者" };

        public string Id { get; private set; }
        public string Name;
        public string RomaName;
        public string CarNumber;
        public string CallerName;

        /// <summary>
        /// Sets only the ID, without padding, and leaves every other field null.
        /// </summary>
        public static Measurer EmptyMeasurer(string id)
        {
            return new Measurer(id);
        }

        private Measurer(string id)
        {
            this.Id = id;
        }
        
        public static string ValidateId(string id)
        {
            // A null or empty ID returns the required message before the format and length checks
            // run.
            if (string.IsNullOrEmpty(id))
            {
                return "IDは必須です。";
            }
            if (!id.IsNumericAndAlphabet())
            {
                return "IDは半角数字で入力してください。";
            }
            // Length is checked after the character test, so a nine-character ID that passes that
            // test fails here.
            if (id.Length > 8)
            {
                return "IDは8文字以内で入力してください。";
            }
            return null;
        }

        public static string ValidateName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "測定者名は必須です。";
            }
            if (!string.IsNullOrEmpty(name) && name.Length > 30)
            {
                return "測定者名は30文字以内で入力してください。";
            }
            return null;
        }


        /// <summary>
        /// Null or empty passes, because this field is optional and only content or a length over
        /// 30 is rejected.
        /// </summary>
        public static string ValidateRomaName(string value)
        {
            if (!string.IsNullOrEmpty(value) && !value.isAlphabet())
            {
                return "測定者名（ローマ字)は半角英字で入力してください。";
            }
            if (!string.IsNullOrEmpty(value) && value.Length > 30)
            {
                return "測定者名（ローマ字）は30文字以内で入力してください。";
            }
            return null;
        }

        public static string ValidateCarNumber(string value)
        {
            if (!string.IsNullOrEmpty(value) && value.Length > 30)
            {
                return "車両番号は30文字以内で入力してください。";
            }
            return null;
        }

        public static string ValidateOperatorName(string value)
        {
            if (!string.IsNullOrEmpty(value) && value.Length > 30)
            {
                return "点呼執行者は30文字以内で入力してください。";
            }
            return null;
        }

        /// <summary>
        /// Stops at the first failing field. For example, a valid ID with an empty Name returns the
        /// name message, and the later fields are never checked.
        /// </summary>
        public string Validate()
        {
            string id = ValidateId(Id);
            if (id != null)
            {
                return id;
            }
            string name = ValidateName(Name);
            if (name != null)
            {
                return name;
            }
            string roma = ValidateRomaName(RomaName);
            if (roma != null)
            {
                return roma;
            }
            string carNumber = ValidateCarNumber(CarNumber);
            if (carNumber != null)
            {
                return carNumber;
            }
            string operatorName = ValidateOperatorName(CallerName);
            if (operatorName != null)
            {
                return operatorName;
            }
            return null;
        }

        public Measurer(string id, string name)
        {
            int num;
            // "42" becomes "00000042". D8 only pads, so "123456789" stays nine characters and
            // later fails ValidateId. Non-numeric IDs are stored unchanged.
            if (int.TryParse(id, out num))
            {
                this.Id = num.ToString("D8");
            }
            else
            {
                this.Id = id;
            }
            this.Name = name;
        }

        public override bool Equals(object obj)
        {
            Measurer measurer = obj as Measurer;
            if (measurer == null)
            {
                return false;
            }
            // Only Id is compared, so whether the ID was padded decides if "42" and "00000042"
            // count as the same measurer.
            return measurer.Id == this.Id;
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
