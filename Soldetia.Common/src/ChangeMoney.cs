/*
 * Converts a string of one to five decimal digits into the uppercase Chinese numeral for each
 * place value, from units up to ten-thousands. A caller assigns Money, calls Run, then reads the
 * five place properties and IsRight. Run is the only method that fills them, so reading before
 * Run, or after changing Money, returns the previous run's values. IsRight becomes true when the
 * input is rejected, and every place above the string's length stays null.
 */
using System;

public class ChangeMoney
{
    /// <summary>
    /// Indexed by digit value 0–9, so NumberChar[3] is the character for three.
    /// </summary>
    readonly string[] NumberChar = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖", };
    private string _money;
    private string _wang;
    private string _qian;
    private string _bai;
    private string _shi;
    private string _yuan;
    private Boolean _isRight = false;

    public string Money
    {
        set
        {
            _money = value;
        }
    }

    public string Wang
    {
        get
        {
            return _wang;
        }
    }

    public string Qian
    {
        get
        {
            return _qian;
        }
    }

    public string Bai
    {
        get
        {
            return _bai;
        }
    }

    public string Shi
    {
        get
        {
            return _shi;
        }
    }

    public string Yuan
    {
        get
        {
            return _yuan;
        }
    }

    public Boolean IsRight
    {
        get
        {
            return _isRight;
        }
        set
        {
            _isRight = value;
        }
    }

    public void Run()
    {
        // Every output is cleared first so places from an earlier, longer input do not linger;
        // running "12345" and then "7" leaves only Yuan set.
        _wang = null;
        _qian = null;
        _bai = null;
        _shi = null;
        _yuan = null;
        _isRight = false;

        if (_money == null)
        {
            _isRight = true;
        }
        else
        {
            // Trim strips digits only from both ends, so any non-digit anywhere leaves a non-empty
            // remainder; "1a2" trims to "a" and is rejected. With at most five plain digits,
            // int.Parse sees no sign or spaces and cannot overflow.
            if (_money.Length > 5 || _money.Length == 0 || _money.Trim("0123456789".ToCharArray()).Length > 0)
            {
                _isRight = true;
            }
            else
            {
                int money = int.Parse(_money);
                // The string length, not the numeric value, picks the case, so leading zeros
                // count: "007" gives Bai and Shi as 零 and Yuan as 柒.
                switch (_money.Length)
                {
                    case 1:
                        _yuan = GetValue(money);
                        break;
                    case 2:
                        _yuan = GetValue(money % 10);
                        _shi = GetValue(money / 10);
                        break;
                    case 3:
                        _yuan = GetValue(money % 10);
                        _shi = GetValue(money / 10 % 10);
                        _bai = GetValue(money / 100);
                        break;
                    case 4:
                        _yuan = GetValue(money % 10);
                        _shi = GetValue(money / 10 % 10);
                        _bai = GetValue(money / 100 % 10);
                        _qian = GetValue(money / 1000);
                        break;
                    // Example "12345": Yuan 5, Shi 4, Bai 3, Qian 2, and Wang is 12345/10000 = 1,
                    // each mapped through NumberChar.
                    case 5:
                        _yuan = GetValue(money % 10);
                        _shi = GetValue(money / 10 % 10);
                        _bai = GetValue(money / 100 % 10);
                        _qian = GetValue(money / 1000 % 10);
                        _wang = GetValue(money / 10000);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Every call from Run passes a single digit, either a remainder of 10 or the leading digit of
    /// a string of that length, so the index stays within 0–9.
    /// </summary>
    private string GetValue(int number)
    {        
        return NumberChar[number];        
    }
}
