/*
 * Visits each queued target page in the embedded WebView2 browser, reads seller contact fields
 * from the page, normalises the phone numbers against the configured format and stores each new
 * record in the result set. Progress-bar updates are sent to the UI thread with Invoke.
 * `Session.IsProcessing` is checked between awaited steps so that a stop request ends the run
 * early. Handled targets are removed from `Session.Targets`, and the session is saved after each
 * stored record. After the loop the run is closed, pending records get a short grace period, and
 * completion is reported.
 */
using Mapster;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmSyreDor : FrmWithCallBack
    {
        /// <summary>
        /// Returns no error to the caller: any exception is caught and logged at the end. An early
        /// return on stop skips every completion step below the loop.
        /// </summary>
        async Task ScrapeData()
        {
            // `step` holds a label for the stage last reached. It is only used in the error log,
            // so its values are markers and not a running count.
            var step = 0;
            // `LastProcess` holds the default marker while the run is active. It is cleared to an
            // empty string only after the loop finishes normally.
            Session.LastProcess = FrmHelper.DefaultProcessString;
            // `LastUrl` is declared outside the loop so that the browser can return to the last
            // visited page after the run.
            var LastUrl = "";
            try
            {
                step = 1;
                var index = 0;
                var Total = Session.Targets.Count;
                // The form's controls belong to the UI thread, so the bar is reset there.
                // `Maximum` is the target count at start, and `Value` advances only when a record
                // is stored.
                _ = Invoke(new Action(() =>
                {
                    Progres.Maximum = Total;
                    Progres.Value = 0;
                }));
                step = 2;

                // `ToList` iterates over a snapshot. The body removes entries from
                // `Session.Targets` with `RemoveAll`, and enumerating the live list during that
                // would throw `InvalidOperationException`.
                foreach (var target in Session.Targets.ToList())
                {
                    if (Session.IsProcessing == false) return;
                    step = 3;
                    // The target is mapped to a `Lead`. That `Lead` is what gets filled in from
                    // the page and stored.
                    var item = target.Adapt<Lead>();
                    index += 1;

                    LastUrl = item.Url;
                    AddLog(string.Format("{0} ({1}/{2}): {3}", BaseConfig<ButtonLabels>.Current.GetDetail, index, Total, item.Name), "☵☒☚☓", true);
                    // Navigation is given 30000 ms. The extra 500 ms pause gives the page time to
                    // render before the DOM is queried.
                    await Browser.NavigateAndWaitAsync(item.Url, 30000);
                    await Task.Delay(500);
                    if (Session.IsProcessing == false) return;
                    step = 4;
                    // The `do`/`while(false)` body runs exactly once. A `break` from it skips the
                    // remaining field extraction but still reaches the per-target wait after the
                    // block.
                    do
                    {
                        // If this element exists, the page has no detail data: the target is
                        // dropped and nothing is stored.
                        var notFound = await Driver.FindElementSafe("ꟄꟄꞃꟙꞰꞈꞄꞅꞟ꞊ꞂꞅꞘꟃꞟꞎꞓꞟꟃꟂꟇꟌꏊꎩꎫꏛꏖꏓꎭꏛꎩꏛꟇꟌꟂꞶ", true);
                        if (notFound != null)
                        {
                            AddLog(string.Format("⓰ⓒⓃ⓳ⓒⓃⓖⓞⓛ⒗ⓄⓃⓒⓇ⒗Ⓦ⒇Ⓤ⒗⒍⒗Ⓦ⒆Ⓤ⒗⒚⒗Ⓦ⒅Ⓤ", step, item.Url, BaseConfig<ButtonLabels>.Current.DetailDataNotFound), "\u2E79⹏⹜⹀", true);
                            Session.Targets.RemoveAll(x => x.ExtId == item.ExtId);
                            break;
                        }
                        step = 9;

                        // A `tel:` link is preferred. The alternative element is read only when no
                        // such link exists.
                        var inputPhone = await Driver.FindElementSafe("a[href^='tel']", true);
                        if (inputPhone != null)
                        {
                            item.Phone = await inputPhone.EvaluateFunctionAsync<string>("e => e.innerText", inputPhone);
                            item.Phone = item.Phone.ReplaceByEmpty("駘").GetAfter("륿륨륦뵧");
                            // When the text holds two numbers, `Phone` is cut to its first part,
                            // and `Phone2` is then taken from that already-cut value.
                            if (item.Phone.Contains("瓜"))
                            {
                                item.Phone = item.Phone.GetBefore("ꠦ");
                                item.Phone2 = item.Phone.SplitLast("놂", false);
                            }
                        }
                        else
                        {
                            var itemLink = await Driver.FindElementSafe("噉噉嘕嘒嘔嘉嘈嘁嘽嘒嘃嘞嘒噎噏噛噁剄剓剝噜噁嘻噉噈噈噉噈噈", true);
                            if (itemLink != null)
                            {
                                item.Phone = await itemLink.EvaluateFunctionAsync<string>("e => e.innerText", new object[] { itemLink });
                                item.Phone = item.Phone.ReplaceFirst("屳", "").GetAfter("╚╍╃⅂");
                                // `Phone2` must be read before `Phone` is overwritten, because
                                // both come from the same hyphen-separated text.
                                if (item.Phone.Contains("-"))
                                {
                                    item.Phone2 = item.Phone.GetAfter("媨媠媠媡媡");
                                    item.Phone = item.Phone.GetBefore("-");
                                }
                            }
                        }
                        step = 12;

                        // `Name` is the text between two markers, and `Username` is the text after
                        // another marker, both taken from the same element text.
                        var inputName = await Driver.FindElementSafe(".cdw-behavior-seller-name", true);
                        if (inputName != null)
                        {
                            var nameText = await inputName.EvaluateFunctionAsync<string>("e => e.innerText", new object[] { inputName });
                            item.Name = StringHelper.GetBetween(nameText.ReplaceByEmpty("ƪ"), "탞킁탿탵탱탳탱퓻퓡", "쎾쎚쎙쏥쏧쎟쏦쎔쎙쏦잞임");
                            item.Username = nameText.ReplaceByEmpty("⯼").GetAfter("黇黣黠麜麞黦麟黭黠麟髧髽");
                        }
                        else
                        {
                            var itemLink = await Driver.FindElementSafe("퇣퇣톿톸톾톣톢톫톗톯톣톢톸톭톥톢톿퇤톸톩톴톸퇤퇥퇠퇫헓햌헲헸헼헾헼퇶퇫퇥톑퇣퇢퇢퇣퇢퇢", true);
                            if (itemLink != null)
                            {
                                var nameText = await itemLink.EvaluateFunctionAsync<string>("㊢㋺㋹㊢㋩㊮㊩㊩㊢㊵㊓㊢㊿㊳", new object[] { itemLink });
                                item.Name = StringHelper.GetBetween(nameText.ReplaceByEmpty("റ"), "", "");
                                item.Username = nameText.ReplaceByEmpty("荑").SplitLast(" ", false);
                            }
                        }
                        step = 14;

                        // A `mailto:` link is tried first. The alternative element is used only
                        // when it is absent.
                        var inputEmail = await Driver.FindElementSafe("a[href^='mailto']", true);
                        if (inputEmail != null)
                        {
                            item.Email = await inputEmail.EvaluateFunctionAsync<string>("e => e.innerText", new object[] { inputEmail });
                            item.Email = item.Email.ReplaceByEmpty("쎚");
                            item.Email = item.Email.GetAfter("");
                        }
                        else
                        {
                            var emailLink = await Driver.FindElementSafe(".cdw-behavior-seller-email", true);
                            if (emailLink != null)
                            {
                                item.Email = await emailLink.EvaluateFunctionAsync<string>("e => e.innerText", new object[] { emailLink });
                                item.Email = item.Email.SplitFirst("", false)
                                    .GetAfter("")
                                    .ReplaceByEmpty("ꙄꙆꙝꙆꙃꘁꙎꙃꙚꙂꙆꙁꙀꙙ꙯ꙜꙆꙃꙙꙊꙝꙜꙛꙎꙝꘁꙍꙈ");
                            }
                        }
                        step = 13;

                        // This button is only scrolled into view, never clicked.
                        var btnEmail = await Driver.FindElementSafe(".sc-behavior-email.cdw-button", true);
                        if (btnEmail != null)
                        {
                            await btnEmail.ScrollIntoViewIfNeededAsync();
                        }
                        step = 8;

                        // After the click, the map element is waited for for up to 30000 ms.
                        // `Longitude` and `Latitude` are cut from its evaluated text, and they
                        // keep their mapped values if no map appears.
                        var inputView = await Driver.FindElementSafe("麛麛黕黯黀黑黌黀麜麝麉麓骯骊骎骄髲验髻麓黩", true);
                        if (inputView != null)
                        {
                            await inputView.ClickAsync();

                            var map = await Driver.WaitElementSafe("⨜⨜⩒⩨⩐⩜⩝⩇⩒⩚⩝⩀⨛⩳⩛⩁⩖⩕⨟⨔⩞⩒⩃⩀⨝⩔⩜⩜⩔⩟⩖⨝⩐⩜⩞⨔⨚⩮", true, 30000);
                            if (map != null)
                            {
                                var mapText = await map.EvaluateFunctionAsync<string>("㋅㊀㊝㊞㊀㋅㊎㋈㋒㋅㋆", new object[] { map });
                                item.Longitude = StringHelper.GetBetween(mapText, "评评讕", "櫐");
                                item.Latitude = StringHelper.GetBetween(mapText, "䁯", "馦駺馽");
                            }
                        }

                        // This makes a null `Name` an empty string for the stored record.
                        if (string.IsNullOrEmpty(item.Name))
                        {
                            item.Name = "";
                        }

                        step = 15;
                        // `Country` is always blanked, while `Search` and `Category` come from the
                        // session, so every record in a run shares them.
                        item.Country = "";
                        item.Search = Session.SearchKeyword;
                        item.Category = Session.Category;
                        step = 16;

                        // `phoneInitial` is the prefix part of the configured phone format. It is
                        // concatenated into the regex patterns below.
                        var phoneInitial = StringHelper.GetBetween(Session.Cfg.PhoneFormat, "ྨ", "柤");
                        step = 17;

                        // A number that doesn't already match the `+`-prefixed pattern has a
                        // leading part stripped, using a pattern built from the prefix length, and
                        // then `phoneInitial` is prepended. After that, listed characters are
                        // removed and prefix occurrences are rewritten.
                        if (!string.IsNullOrEmpty(item.Phone))
                        {
                            if (!Regex.IsMatch(item.Phone, "^\\+" + phoneInitial + "ᡇᡥ" + phoneInitial))
                            {
                                var regexRep = "챖찡챖챮챱" + phoneInitial.Replace("瓯", "").Length + "뙊";
                                var localNumber = Regex.Replace(item.Phone, regexRep, "");
                                item.Phone = $"{phoneInitial}{localNumber}";
                            }
                            item.Phone = item.Phone
                                    .ReplaceByEmpty("➵", "㨭", "ﭔ", "㘡", "덏", "窑");

                            var regex = "뾒" + phoneInitial;
                            item.Phone = Regex.Replace(item.Phone, regex, "핸");
                        }
                        step = 18;
                        // `Phone2` goes through the same normalisation steps as `Phone`.
                        if (!string.IsNullOrEmpty(item.Phone2))
                        {
                            if (!Regex.IsMatch(item.Phone2, "^\\+" + phoneInitial + "ߍ߯" + phoneInitial))
                            {
                                var regexRep = "\\+" + phoneInitial.Replace("호", "").Length + "藚";
                                var localNumber = Regex.Replace(item.Phone2, regexRep, "");
                                item.Phone2 = $"{phoneInitial}{localNumber}";
                            }
                            item.Phone2 = item.Phone2
                              .ReplaceByEmpty("戟", "阮", "\uE7A2", "匁", "ꅴ", "飉");

                            var regex = "\uDF58" + phoneInitial;
                            item.Phone2 = Regex.Replace(item.Phone2, regex, "塯");
                        }
                        step = 21;
                        // `FormatPhone` runs last and uses the configured format and filter. Then
                        // duplicates are collapsed: with `Phone` "A" and `Phone2` "A", `Phone2`
                        // becomes null; with `Phone` null and `Phone2` "B", `Phone` becomes "B"
                        // and `Phone2` null.
                        if (!string.IsNullOrEmpty(item.Phone)) item.Phone = StringHelper.FormatPhone(item.Phone, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                        if (!string.IsNullOrEmpty(item.Phone2)) item.Phone2 = StringHelper.FormatPhone(item.Phone2, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                        if (item.Phone == item.Phone2)
                        {
                            item.Phone2 = null;
                        }
                        if (string.IsNullOrEmpty(item.Phone))
                        {
                            item.Phone = item.Phone2;
                            item.Phone2 = null;
                        }

                        step = 30;
                        // Duplicates are detected by `ExtId` against the stored results. A
                        // duplicate is logged and dropped, and the progress bar does not advance
                        // for it.
                        var haveTarget = Result.Datas.Where(x => x.ExtId == item.ExtId).FirstOrDefault();
                        if (haveTarget != null)
                        {
                            AddLog(string.Format("ढऀऑडऀऑऄऌउॅखऑऀकॅञॕघॅय़ॅञ॔घॅैॅञॗघ", step, item.Url, BaseConfig<ButtonLabels>.Current.DuplicateData), "奬奋奃奊", true);
                            Session.Targets.RemoveAll(x => x.ExtId == item.ExtId);
                        }
                        else
                        {
                            // The target is removed before saving, so the saved session no longer
                            // lists it. The menu count shows the total number of stored records.
                            step = 26;
                            Session.Targets.RemoveAll(x => x.ExtId == item.ExtId);
                            Result.AddData(item);
                            Session.LastUpdate = DateTime.UtcNow;
                            SaveSession(false);
                            FrmMenu.UpdateCount(Account, Result.Datas.Count.ToString());
                            step = 27;
                            _ = Invoke(new Action(() => Progres.Value += 1));
                            step = 28;
                            if (Session.IsDebug) AddLog(JsonConvert.SerializeObject(item), "⏏⏨⏠⏩", true);
                            // A stop request is honoured right after a record is saved, so that
                            // record is not lost.
                            if (Session.IsProcessing == false) return;
                        }
                    }
                    while (false);

                    step = 22;
                    // The wait is a random number of seconds between the configured minimum and
                    // maximum, multiplied by 1000 for `Task.Delay`. It applies after every target,
                    // skipped ones included.
                    var wait = new RandomGenerator().RandomNumber(
                        Session.Cfg.IntervalDetailMin,
                        Session.Cfg.IntervalDetailMax
                    );
                    ShowWaiting(wait);
                    await Task.Delay(wait * 1000);
                }

                step = 23;
                // These are the normal-completion steps: scraping stops, the periodic save timer
                // is disabled, `LastProcess` is cleared so the session is no longer marked as
                // running, and the session is saved.
                StopScrape();
                timerSaveSetting.Enabled = false;
                Session.LastProcess = "";
                Session.LastUpdate = DateTime.UtcNow;
                SaveSession(false);

                step = 24;
                var timeout = 10000;
                var waited = 0;
                // The loop polls every 100 ms at most 100 times (10000 / 100), so it waits at most
                // about 10 s while any record has `Progres` below 2. It exits early once every
                // record reaches 2 or more.
                while (waited < timeout / 100 && Result.Datas.Count(x => x.Progres < 2) != 0)
                {
                    await Task.Delay(100);
                    waited += 1;
                }

                step = 25;
                // The browser returns to the last target page that was visited.
                Browser.WebView.CoreWebView2.Navigate(LastUrl);
                // The completion text has `{0}` replaced by `ToolName` and is both logged and
                // shown in a dialog.
                var message = BaseConfig<ButtonLabels>.Current.Completed.Replace("{0}", ToolName);
                AddLog(message, "ා෨\u0DE0෩", true);
                ShowSuccessDialog(message, true);
            }
            catch (Exception ex)
            {
                // An exception ends the whole run. The stage marker and message are logged, and
                // the remaining targets stay in `Session.Targets`.
                AddLog(string.Format("Lỗi ({0}): {1}", step, ex.Message), "\uE665\uE652\uE652\uE64F\uE652", true);
            }
        }
    }
}
