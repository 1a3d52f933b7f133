/*
 * Singleton that compiles '|'-separated regex patterns in Check; isWord then returns false if any
 * pattern matches the name, and true otherwise.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class ShieldedWordData {
    protected static ShieldedWordData _Instance;

    private List<Regex> _regexList;

    public static ShieldedWordData Instance() {
        return _Instance ?? (_Instance = new ShieldedWordData());
    }

    public void Check(string Id2Desc) {
        _regexList = new List<Regex>();
        foreach (string key in Id2Desc.Split('|')) {
            Regex regex = new Regex(key);
            _regexList.Add(regex);
        }
    }

    /// <summary>
    /// Check must run first, since _regexList stays null until it does. An empty segment, as in
    /// "a||b", matches every name.
    /// </summary>
    public bool isWord(string name) {
        for (int i = 0; i < _regexList.Count; ++i) {
            Regex reg = _regexList[i];
            if (reg.IsMatch(name)) {
                return false;
            }
        }

        return true;
    }
}
