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

// Opens the rows of the trial balance entered at eDate.
function TJ_Det(eDate) {
    window.location = 'TJDescription.aspx?=' + encodeURIComponent(eDate);
}

// Deletes the trial balance of date tDate.
function TJ_Del(tDate) {
    window.location = 'TarazJari_Management.aspx?m=del&id=' + encodeURIComponent(tDate);
}

// Human resources

// Shows the report with this code.
function RP_Det(code) {
    $('[id$=dpRPList1]').val(code);
    $('[id$=btnMakeReport]').click();
}

// Deletes the report with this code.
function RP_Del(code) {
    window.location = 'Human_Resource.aspx?m=del&id=' + encodeURIComponent(code);
}

// Statements: the "Overlay" chart type of Chart.js 1
// The statement pages load Chart.js 1 after this script: Overlay draws bars or lines, as its datasets' type says.
document.addEventListener('DOMContentLoaded', function () {
    if (window.Chart && Chart.types) Chart.prototype.Overlay = function (data, options) {
        return this[data.datasets[0].type == 'bar' ? 'Bar' : 'Line'](data, options);
    };
});
// Their chart options format figures with (value).format().
Number.prototype.format = function () { return this.toLocaleString(); };

// WBS
// Draws the WBS as nested lists in #WBS_Tree; an item whose parent is not listed is a top item.
function WBS_Generator(ids, parents, descs) {
    var tree = document.getElementById('WBS_Tree'), lists = {};
    function list(id, into) {
        if (!lists[id]) { lists[id] = document.createElement('ul'); into.appendChild(lists[id]); }
        return lists[id];
    }
    var items = {};
    for (var i = 0; i < ids.length; i++) {
        items[ids[i]] = document.createElement('li');
        items[ids[i]].textContent = ids[i].replace(/_/g, '.') + ' ' + descs[i];
    }
    for (var j = 0; j < ids.length; j++)
        list(items[parents[j]] ? parents[j] : '', items[parents[j]] || tree).appendChild(items[ids[j]]);
}

// Equipment
// Puts an item's code and values (the spans of its row) into the entry form, to save it under its code.
function EditEqItem(code) {
    $('[id$=txtEqItemCode1]').val(code);
    $.each({ dpFName: 'E_Name', dpFProject: 'P_Name', dpFOwner: 'O_Name', dpFType: 'E_Type' }, function (dp, span) {
        $('[id$=' + dp + ']').val($('#' + span + '_' + code).attr('val'));
    });
    $('[id$=txtFCount]').val($('#E_Count_' + code).text());
}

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
// The field of document d whose id ends with name (server controls get their container's prefix).
function VT_Field(d, name) { return d.querySelector('[id$="' + name + '"]'); }

// Settings of a tour: a position on the station map becomes the target of the new link.
function VT_SetTarget(title, posId) {
    VT_Field(document, 'txtlTarget').value = title;
    VT_Field(document, 'txtlTargetID').value = posId;
}

// Station frame: an existing position becomes the position of the new tour (in the page holding the frame).
function VT_SetTarget1(title, posId) {
    VT_Field(parent.document, 'txtCreatTitle1').value = title;
    VT_Field(parent.document, 'txtTargetPosID').value = posId;
}

// Station frame: a click on the map gives the new tour's position, relative to the map's size.
function VT_MapClick(e, img) {
    VT_Field(parent.document, 'txtmouseleft1').value = (e.offsetX / img.width).toFixed(4);
    VT_Field(parent.document, 'txtmousetop1').value = (e.offsetY / img.height).toFixed(4);
}
