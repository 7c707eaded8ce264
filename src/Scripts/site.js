// Page helpers that the server output of PMIS calls.

// Shows or hides a panel and turns its chevron icon.
function TToggle(iconId, panelId) {
    var panel = document.getElementById(panelId), icon = document.getElementById(iconId);
    if (!panel) return;
    var hidden = panel.style.display === 'none';
    panel.style.display = hidden ? '' : 'none';
    if (icon) icon.className = icon.className.replace(hidden ? 'chevron-down' : 'chevron-up', hidden ? 'chevron-up' : 'chevron-down');
}

// Trial balances

// Human resources

// Statements: the "Overlay" chart type of Chart.js 1

// WBS

// Equipment

// Project progress
// Draws the S-curve on canvas PP_Chart from the spans PP_0, PP_1, ... ("month$physSch$physAct$finSch$finAct", in
// percent): count series, starting at value first.
function PP_Phys_SCurve(first, count) {
    var labels = [], data = [], names = ['فیزیکی برنامه ای', 'فیزیکی واقعی', 'مالی برنامه ای', 'مالی واقعی'],
        colors = ['#FDB45C', '#46BFBD', '#F7464A', '#949FB1'];
    for (var i = 0, s; (s = document.getElementById('PP_' + i)); i++) {
        var v = s.textContent.split('$');
        labels.push(v[0]);
        for (var j = 0; j < count; j++) (data[j] = data[j] || []).push(+v[first + j + 1]);
    }
    new Chart(document.getElementById('PP_Chart'), { type: 'line', data: { labels: labels, datasets: data.map(function (d, j) {
        return { label: names[first + j], data: d, borderColor: colors[first + j], fill: false };
    }) } });
}

// Virtual tours
