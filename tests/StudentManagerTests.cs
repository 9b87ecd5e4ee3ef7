/*
 * Drives a running web app at a fixed local address over HTTP. It replays form postbacks by
 * copying the hidden fields from the last page. Load and Post keep the current path and HTML in
 * shared fields, and every helper reads or replaces that state. Each test signs in first and then
 * asserts on the returned markup. The tests rely on seeded student rows, and Add, Edit and Delete
 * change those rows on the server.
 */
using System.Text.RegularExpressions;
using Xunit;

public class StudentManagerTests
{
    readonly HttpClient client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };
    string url = "", page = "";

    async Task Load(Task<HttpResponseMessage> request)
    {
        var response = await request;
        // The client follows redirects, so this is the final path. That is how SignIn can tell the
        // login page from the manager page.
        url = response.RequestMessage!.RequestUri!.AbsolutePath;
        page = await response.Content.ReadAsStringAsync();
    }

    Task Post(string target, params string[] fields)
    {
        // Collects the hidden fields whose names start with two underscores, such as the view
        // state. If the same name appears twice, ToDictionary throws.
        var form = Regex.Matches(page, "(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)")
            .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        form["__EVENTTARGET"] = target;
        // fields holds name/value pairs, and an odd count throws on the last pair.
        for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
        return Load(client.PostAsync(url, new FormUrlEncodedContent(form)));
    }

    async Task SignIn()
    {
        await Load(client.GetAsync("StudentManager.aspx"));
        Assert.Equal("/login.aspx", url);
        // Submits only the login button, with no other inputs. The test expects the response to
        // land on the manager page.
        await Post("", "btnLogin", "");
        Assert.Equal("/StudentManager.aspx", url);
    }

    /// <summary>
    /// Matches any text that stops short of a closing &lt;/tr&gt;, so both parts of a pattern must
    /// sit in the same grid row.
    /// </summary>
    const string InRow = @"(?:(?!</tr>)[\s\S])*";

    /// <summary>
    /// Finds the grid button name, such as gvStudent$ctl02$btnEdit, in the row whose cell holds the
    /// id. If no row matches, an empty field name is posted.
    /// </summary>
    Task Click(string button, string id) =>
        Post("", Regex.Match(page, @"(gvStudent\$ctl\d+\$" + button + ")\"" + InRow + ">" + id + "<").Groups[1].Value, "");

    /// <summary>
    /// classid picks what to search by, and keyboard carries the search text.
    /// </summary>
    Task Search(string by, string keyword) => Post("", "classid", by, "keyboard", keyword, "Button_search", "");

    [Fact]
    public Task SignInGate() => SignIn();

    [Fact]
    public async Task Browse()
    {
        await SignIn();
        Assert.Contains(">2024001<", page);
        // Each list postback sets __EVENTTARGET to that list, and the test then checks for a
        // student expected under the new filter.
        await Post("ddlClass", "ddlClass", "010102");
        Assert.Contains(">2024002<", page);
        await Post("ddlMajor", "ddlMajor", "0102");
        Assert.Contains(">2024004<", page);
        await Post("ddlCollege", "ddlCollege", "02");
        Assert.Contains(">2024003<", page);
    }

    [Fact]
    public async Task SearchByNumberOrName()
    {
        await SignIn();
        await Search("学号", "2024002");
        Assert.Contains(">王小明<", page);
        await Search("姓名", "明");
        Assert.Contains(">王小明<", page);
        Assert.Contains(">李明<", page);
        Assert.DoesNotContain(">2024004<", page);
    }

    [Fact]
    public async Task Add()
    {
        await SignIn();
        await Post("ddlStudentMajor", "ddlStudentMajor", "0102");
        string[] fields = { "txtS_id", "2024009", "txtage", "18", "cerdit", "1", "txtFail_number", "0", "hbtnNewStudent", "" };
        await Post("", fields);
        Assert.Contains("msg('添加成功！')", page);
        await Post("ddlMajor", "ddlMajor", "0102");
        Assert.Matches(">2024009<" + InRow + ">软件1班<", page);
        // Index 3 is the age value, so the resubmit reuses id 2024009 with a non-numeric age and
        // must report failure.
        fields[3] = "x";
        await Post("", fields);
        Assert.Contains("msg('添加失败！')", page);
    }

    [Fact]
    public async Task Edit()
    {
        await SignIn();
        await Click("btnEdit", "2024001");
        // The edit page embeds the row's current values in this script call, in this order.
        Assert.Contains("showEdit('2024001' , '张三' , '19' , '2024-09-01' , '北京' , '' , '30' , '0'  , '01' , '0101' , '010101' , '02')", page);
        await Post("", "txtEditS_name", "张小三", "txtEditS_age", "21", "txtEditHas_cerdit", "1", "txtEditFail_number", "0", "hbtnEdit", "");
        Assert.Contains("msg('修改成功！')", page);
        await Search("姓名", "张小三");
        Assert.Matches(">2024001<" + InRow + ">21<", page);
        Assert.DoesNotContain(">2024004<", page);
    }

    [Fact]
    public async Task Delete()
    {
        await SignIn();
        // This removes the row on the server, so later runs no longer find 2024005.
        await Click("btnDelete", "2024005");
        Assert.DoesNotContain(">2024005<", page);
        Assert.Contains(">2024001<", page);
    }
}
